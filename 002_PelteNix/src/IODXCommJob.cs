/*
 * Defines the dual COM interface of a job. Parameters are added by fully qualified name as string,
 * bool or object. execute returns an ODXJobResult, and JobProgressPercent reports progress.
 */
using System;
using System.Runtime.InteropServices;

namespace PelteNix
{
    [Guid("EC3CAA5E-73E7-468B-96BE-0C9A84927380")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IODXCommJob : IODXCommObject
    {
        /* ... Object ... */
        [DispId(101)] new ODXCommunicator Communicator { get; }
        /// <summary>
        /// These new members re-declare those of IODXCommObject so that COM callers see them on
        /// this interface with the same DispIds.
        /// </summary>
        [DispId(102)] new bool IsExecuteAble { get; }

        /* ... Job ... */
        [DispId(103)] bool CheckForUselessParams { get; set; }
        [DispId(104)] double JobProgressPercent { get; }

        [DispId(1)] new void clearParams();
        [DispId(2)] ODXJobResult execute();
        [DispId(3)] new bool changeCommunicator(ODXCommunicator newCommunicator);
        [DispId(4)] void addSetParam_String(string fullQualifiedName, string value);
        [DispId(5)] void addSetParam_Bool(string fullQualifiedName, bool value);
        [DispId(6)] void addSetParam(string fullQualifiedName, object value);
    }
}
