/*
 * Defines the dual COM interface of the comm system. Databases are registered by name and file,
 * and communicators are created from a database name, diagnostic layer short name and device code.
 * Dispose and IsDisposed are exposed explicitly for COM clients.
 */
using System;
using System.Runtime.InteropServices;

namespace PelteNix
{
    [Guid("F49A66EC-EEEE-42B8-B15E-6A0A2CAA6918")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IODXCommSystem
    {
        [DispId(101)] bool IsDisposed { get; }
        [DispId(102)] Version Version { get; }
        ///////////////////
        [DispId(1)] PelteNix.ODXData.ODXDatabase addDatabase(string name, string filename);
        [DispId(2)] ODXCommunicator createCommunicator(string databaseName, string activeDiagLayer_shortName, string deviceCode);
        [DispId(3)] ODXCommunicator createCommunicator_Empty_COM();
        ///////////////////
        [DispId(41)] void Dispose();
    }
}
