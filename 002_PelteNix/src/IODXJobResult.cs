/*
 * Defines the dual COM interface that a job's execute returns, exposing an error object and an
 * untyped Tag.
 */
using System;
using System.Runtime.InteropServices;

namespace PelteNix
{
    [Guid("E091C22F-5465-46b1-9FE3-1EF1A6FFADD4")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IODXJobResult
    {
        //General:
        [DispId(110)]
        ODXCommException Error { get; }
        
        [DispId(104)]
        object Tag { get; }
    }
}
