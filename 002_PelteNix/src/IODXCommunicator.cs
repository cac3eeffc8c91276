/*
 * Defines the dual COM interface of a communicator, from which services and jobs are created. It
 * selects a database diagnostic layer and device code, activates and deactivates communication,
 * and reads and writes protocol and driver comm parameters. It also sends and receives messages,
 * native PDUs and non-diagnostic PDUs, and manages a set of cyclic services. The protocol and
 * driver parameter groups repeat the same six signatures, at DispIds 21 to 26 and 31 to 36.
 */
using System.Runtime.InteropServices;
using PelteNix.COM;
using PelteNix.Tools;

namespace PelteNix
{
    [Guid("924966C6-F1F3-4BB6-B2C7-CC4FC9D47B84")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IODXCommunicator
    {
        [DispId(101)] bool Active { get; }
        [DispId(102)] string DiagLayerName { get; }
        [DispId(103)] bool Ready { get; }
        [DispId(104)] string ComProtocolName { get; }
        [DispId(105)] string DeviceCode { get; }
        [DispId(106)] bool CyclicService_IsSupported { get; }

        [DispId(1)] ODXCommService createCommService(string diagService_shortName);
        [DispId(2)] ODXCommJob createCommJob(string jobName);

        /// <summary>
        /// These take the same database name and diagnostic layer short name that
        /// createCommunicator on IODXCommSystem takes. clearDiagnosticLayer takes no arguments.
        /// </summary>
        [DispId(3)] void changeDiagnosticLayer(string databaseName, string activeDiagLayer_shortName);
        [DispId(17)] void changeDiagnosticLayerAndDeviceCode(string databaseName, string activeDiagLayer_shortName, string deviceCode);
        [DispId(18)] void clearDiagnosticLayer();
        [DispId(10)] void changeDeviceCode(string deviceCode);


        [DispId(4)] bool activateCommunication(int readyTimeout);
        [DispId(5)] void deactivateCommunication();

        //protocol
        [DispId(21)] void setProtComParamPhysicalValue(string paramName, object physicalValue);
        /// <summary>
        /// COM has no overloading, so each overload here carries its own DispId and gets a
        /// decorated exported name. This form adds the dontThrowExOnParamNotFound flag.
        /// </summary>
        [DispId(22)] void setProtComParamPhysicalValue(string paramName, object physicalValue, bool dontThrowExOnParamNotFound);
        [DispId(23)] void setProtComParamWorkValue(string paramName, object workValue);
        [DispId(24)] void setProtComParamWorkValue(string paramName, object workValue, bool dontThrowExOnParamNotFound);
        [DispId(25)] ComParamDataWrapperInfo getProtComParamInfo(string paramName);
        [DispId(26)] ComParamDataWrapperInfo getProtComParamInfoWithEx(string paramName);
        //driver
        [DispId(31)] void setDrvComParamPhysicalValue(string paramName, object physicalValue);
        [DispId(32)] void setDrvComParamPhysicalValue(string paramName, object physicalValue, bool dontThrowExOnParamNotFound);
        [DispId(33)] void setDrvComParamWorkValue(string paramName, object workValue);
        [DispId(34)] void setDrvComParamWorkValue(string paramName, object workValue, bool dontThrowExOnParamNotFound);
        [DispId(35)] ComParamDataWrapperInfo getDrvComParamInfo(string paramName);
        [DispId(36)] ComParamDataWrapperInfo getDrvComParamInfoWithEx(string paramName);

        /* ... send/receive functions ... */
        [DispId(8)] ODXExecuteResult sendMessage_COM(COMByteArray message, bool noResponse);
        [DispId(9)] ODXExecuteResult sendNativePDU_COM(COMByteArray nativePDU, bool noResponse);
        [DispId(16)] ODXExecuteResult sendNonDiagnosticPDU_COM(uint sourceAddress, uint targetAddress, COMByteArray nonDiagnosticPDU, bool noResponse);
        [DispId(14)] ODXExecuteResult receiveMessage_COM();
        [DispId(15)] ODXExecuteResult receiveNativePDU_COM();

        /* ... log ... */
        [DispId(41)] void log(string msgText);
        
        /* ... cyclic service ... */
        //cs function
        [DispId(51)] void cyclicService_Add(PelteNix.Protocols.CyclicService cyclicService);
        [DispId(53)] void cyclicService_Remove(PelteNix.Protocols.CyclicService cyclicService);
        [DispId(54)] void cyclicService_Clear();
        [DispId(55)] void cyclicService_ActivateAll(bool activate);
        [DispId(56)] bool cyclicService_AreAllOK();
        [DispId(57)] bool cyclicService_HasOneAnError();
    }
}
