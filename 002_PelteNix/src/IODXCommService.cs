/*
 * Defines the dual COM interface of a service. Parameters are set by fully qualified name as
 * coded, raw or physical values, with typed coded setters for int, uint, string and byte array.
 * execute returns an ODXExecuteResult.
 */
using System;
using System.Runtime.InteropServices;
using PelteNix.COM;

namespace PelteNix
{
    [Guid("8A5A3970-94D5-4ED2-BABF-C70F8FB56E9D")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IODXCommService : IODXCommObject
    {
        /* ... Object ... */
        [DispId(101)] new ODXCommunicator Communicator { get; }
        /// <summary>
        /// These new members re-declare those of IODXCommObject so that COM callers see them on
        /// this interface.
        /// </summary>
        [DispId(102)] new bool IsExecuteAble { get; }

        /* ... Service ... */
        [DispId(103)] bool CheckForUselessParams { get; set; }

        [DispId(1)] new void clearParams();
        [DispId(2)] ODXExecuteResult execute();
        [DispId(3)] new bool changeCommunicator(ODXCommunicator newCommunicator);
        /// <summary>
        /// COM has no overloading, so an exported type library gives this execute overload a
        /// decorated name. Late-bound callers reach it through DispId 4 and pass the noResponse
        /// flag.
        /// </summary>
        [DispId(4)] ODXExecuteResult execute(bool noResponse);
        [DispId(5)] void addSetCodedParam_Int(string fullQualifiedName, int value);
        [DispId(6)] void addSetCodedParam_UInt(string fullQualifiedName, uint value);
        [DispId(7)] void addSetCodedParam_String(string fullQualifiedName, string value);
        [DispId(9)] void addSetCodedParam_COMByteArray(string fullQualifiedName, COMByteArray value);
        [DispId(10)] void addSetCodedParam(string fullQualifiedName, object codedValue);
        [DispId(11)] void addSetRawParam(string fullQualifiedName, object rawValue);
        [DispId(12)] void addSetPhysicalParam(string fullQualifiedName, object physicalValue);
    }
}
