/*
 * Gives COM clients factory and helper methods for building ODXCommSystem and CyclicService
 * objects from COM-friendly arguments. COMByteArray arguments are turned into new byte[] arrays
 * through toArray. Only the first Length bytes are passed on, and later edits to the COMByteArray
 * do not reach the created service. The class holds no state: each method builds one new object or
 * works on the object it is given.
 */
using System;
using System.Runtime.InteropServices;
using PelteNix.Protocols;
using System.Windows.Forms;
using AS.Logging;

namespace PelteNix.COM
{
    /// <summary>
    /// Hilfsklasse für COM-Export. Da nicht alle Datentypen nach außen gereicht werden können, (z.B. Middleware, etc.)
    /// enthällt diese Auxiliary-Klasse alle Hilfsfunktionen für die Kommunikation (Client<->ODXCommLib - nach außen)
    /// Bzw: Unterstützung beim Verzerren der inneren Welt - nach außen
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F8805103-1BB8-4810-A34B-D6FAD6E82F2E")]
    [ComVisible(true)]  //erst durch das "ComVisible(true)" ist die Klasse für das Client-Programm sichtbar/verwendbar/ansprechbar
    public class ODXCOMAux : IODXCOMAux
    {
        /// <summary>
        /// Each read returns uint.MaxValue (4294967295), so the value is fixed for every instance.
        /// </summary>
        public uint ADDRESS_NOVALUE
        {
            get
            {
                return uint.MaxValue;
            }
        }

        /// <summary>
        /// ctor
        /// </summary>
        public ODXCOMAux()
        { }

        public ODXCommSystem createCommSystem(string loggingDirectory, int maxLogFileSize, int maxLogFileCountMain, int maxLogFileCountAll)
        {
            // maxLogFileCountAll fills both of the last two count positions. In
            // createCommSystem_Log those positions hold the protocol and driver counts, so here
            // both logs share one limit and no communicatorLogging flag is given.
            return new ODXCommSystem(loggingDirectory, maxLogFileSize, maxLogFileCountMain, maxLogFileCountAll, maxLogFileCountAll);
        }

        public ODXCommSystem createCommSystem_Log(string loggingDirectory, int maxLogFileSize, int maxLogFileCountMain, int maxLogFileCountProtocol, int maxLogFileCountDriver, bool communicatorLogging)
        {
            return new ODXCommSystem(loggingDirectory, maxLogFileSize, maxLogFileCountMain, maxLogFileCountProtocol, maxLogFileCountDriver, communicatorLogging);
        }

        public CyclicService createCyclicService_Service(ODXCommService commService, bool noResponse, int cycleTime, bool executeRightOnStart, bool idleCommOnly)
        {
            return new CyclicService(commService, noResponse, cycleTime, executeRightOnStart, idleCommOnly);
        }

        public CyclicService createCyclicService_Message(COMByteArray message, bool noResponse, int cycleTime, bool executeRightOnStart, bool idleCommOnly)
        {
            // The second argument is false here and true in createCyclicService_NativePDU. Apart
            // from that flag, the two calls are the same.
            return new CyclicService(message.toArray(), false, noResponse, cycleTime, executeRightOnStart, idleCommOnly);
        }

        public CyclicService createCyclicService_NativePDU(COMByteArray nativePDU, bool noResponse, int cycleTime, bool executeRightOnStart, bool idleCommOnly)
        {
            return new CyclicService(nativePDU.toArray(), true, noResponse, cycleTime, executeRightOnStart, idleCommOnly);
        }

        public CyclicService createCyclicService_NonDiagnosticPDU(COMByteArray nonDiagnosticPDU, uint sourceAddress, uint targetAddress, bool noResponse, int cycleTime, bool executeRightOnStart, bool idleCommOnly)
        {
            // Uses a separate overload that takes source and target addresses in place of the
            // message/native flag.
            return new CyclicService(nonDiagnosticPDU.toArray(), sourceAddress, targetAddress, noResponse, cycleTime, executeRightOnStart, idleCommOnly);
        }

        public void changeCyclicService_BytesToSend(CyclicService cyclicService, COMByteArray newBytes)
        {
            // Swaps in a new copy of the bytes, so the service never shares an array with the
            // COMByteArray.
            cyclicService.BytesToSend = newBytes.toArray();
        }

        /// <summary>
        /// Ruft die automatische Speicherbereinigung auf
        /// </summary>
        public void doGarbageCollection()
        {
            // Forces an immediate collection of all generations.
            GC.Collect();
        }
    }
}
