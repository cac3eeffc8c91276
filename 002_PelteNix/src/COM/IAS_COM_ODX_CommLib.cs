/*
 * Declares two dual COM interfaces that scripting and early-bound clients call. The first is a
 * growable byte buffer with indexed access, range removal, hex-string conversion and enumeration.
 * The second builds a comm system with log-file limits and builds cyclic services from a service,
 * a message, a native PDU or a non-diagnostic PDU. Because both are dual, declaration order fixes
 * the vtable slots, and the DispIds serve late-bound callers. Reordering members, or changing a
 * DispId or Guid, breaks clients already compiled or registered against them.
 */
using System.Runtime.InteropServices;
using PelteNix.Protocols;

namespace PelteNix.COM
{
    [Guid("2F43E35A-23A7-4934-A121-4B6D0D641FA1")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMByteArray : System.Collections.IEnumerable
    {
        [DispId(102)] int Length { get; }

        [DispId(103), ComAliasName("System.Byte")] byte this[int index] { get; set; }
        [DispId(1)] void addByte(byte value);
        [DispId(3)] void addByteArray(COMByteArray byteArray);
        [DispId(6)] void addByteArrayEx(COMByteArray byteArray, int index, int count);
        [DispId(7)] void addBytesFromHexString(string hexString);
        [DispId(8)] void clear();
        [DispId(9)] void remove(int index);
        [DispId(104)] int Capacity { get; set; }   
        [DispId(105)] int CapacityGrow { get; set; }
        [DispId(10)] void removeEx(int index, int count);
        [DispId(4)][return: ComAliasName("System.String")] string toHexString(string separator);
        [DispId(5)][return: ComAliasName("System.String")] string toHexStringEx(string separator, int index, int count);
        /// <summary>
        /// DispId -4 is the standard enumerator id that lets late-bound clients loop over the
        /// buffer with For Each. The new keyword re-declares the IEnumerable member so that it
        /// carries this id.
        /// </summary>
        [DispId(-4)] new System.Collections.IEnumerator GetEnumerator();
    }

    [Guid("208E54A1-9C72-42B4-8D80-0E3A0026FCC2")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IODXCOMAux
    {
        [DispId(101)] uint ADDRESS_NOVALUE { get; }

        [DispId(1)] ODXCommSystem createCommSystem(string loggingDirectory, int maxLogFileSize, int maxLogFileCountMain, int maxLogFileCountAll);

        [DispId(2)] ODXCommSystem createCommSystem_Log(string loggingDirectory, int maxLogFileSize, int maxLogFileCountMain, int maxLogFileCountProtocol, int maxLogFileCountDriver, bool communicatorLogging);
        
        /// <summary>
        /// The four factories share the trailing noResponse, cycleTime, executeRightOnStart and
        /// idleCommOnly arguments and differ in what the cyclic service sends. The non-diagnostic
        /// form also takes source and target addresses.
        /// </summary>
        [DispId(11)] CyclicService createCyclicService_Service(ODXCommService commService, bool noResponse, int cycleTime, bool executeRightOnStart, bool idleCommOnly);
        [DispId(12)] CyclicService createCyclicService_Message(COMByteArray message, bool noResponse, int cycleTime, bool executeRightOnStart, bool idleCommOnly);
        [DispId(13)] CyclicService createCyclicService_NativePDU(COMByteArray nativePDU, bool noResponse, int cycleTime, bool executeRightOnStart, bool idleCommOnly);
        [DispId(14)] CyclicService createCyclicService_NonDiagnosticPDU(COMByteArray nonDiagnosticPDU, uint sourceAddress, uint targetAddress, bool noResponse, int cycleTime, bool executeRightOnStart, bool idleCommOnly);
        [DispId(15)] void changeCyclicService_BytesToSend(CyclicService cyclicService, COMByteArray newBytes);

        [DispId(50)] void doGarbageCollection();

    }


}
