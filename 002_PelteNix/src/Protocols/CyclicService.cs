using System;
using PelteNix.ODXData;
using System.Runtime.InteropServices;

namespace PelteNix.Protocols
{
    /// <summary>
    /// diagnostic message types
    /// </summary>
    [ComVisible(true)]
    public enum CyclicServiceType { SERVICE, MESSAGE, NATIVE, NONDIAGNOSTIC }

    [Guid("DB14EF50-4EC7-43FE-889D-442AF829DC02")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICyclicService
    {
        [DispId(101)] CyclicServiceType Type { get; }
        [DispId(102)] bool NoResponse { get; set; }

        [DispId(103)] ODXCommService CommService { get; set; }

        [DispId(105)] uint SourceAddress { get; set; }
        [DispId(106)] uint TargetAddress { get; set; }
        
        [DispId(111)] int CycleTime { get; set; }

        [DispId(113)] bool ExecuteRightOnStart { get; set; }
        [DispId(114)] bool IdleCommOnly { get; set; }

        
        [DispId(121)] bool IsActive { get; set; }
       
        [DispId(131)] DateTime TimeLastExecution { get; }
        [DispId(132)] DateTime TimeNextExecution { get; }
        [DispId(133)] ODXExecuteResult LastResult { get; }
        [DispId(134)] bool ProtocolNotReady { get; }
        [DispId(135)] int LastCycleTime { get; } //over all in ms (diff. to requested cycle time)

        [DispId(141)] bool ExecutionIsOK { get; }
        [DispId(142)] bool ExecutionHasError { get; }

        [DispId(0)] new string ToString();
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C0AFC79B-9B96-47D9-B1E8-BCF099BE383D")]
    public class CyclicService : ICyclicService
    {
        // Grundeigenschaften
        /// <summary>
        /// Gibt den Typ des zyklischen Service zurück
        /// </summary>
        private readonly CyclicServiceType type;
        /// <summary>
        /// Gibt den Typ des zyklischen Service zurück
        /// </summary>
        public CyclicServiceType Type { get { return type; } }

        private bool noResponse = false;
        /// <summary>
        /// Einstellung, ob eine Antwort bei der Wegsendung erwartet wird
        /// </summary>
        public bool NoResponse { get { return noResponse; } set { noResponse = value; } }


        // Bytefolgen und "Communication-Service"

        private ODXCommService commService;
        /// <summary>
        /// ODX-Kommunikationsservice (Typ SERVICE)
        /// </summary>
        public ODXCommService CommService { get { return commService; } set { setCommService(value); } }
        private byte[] bytesToSend;
        /// <summary>
        /// Bytefolge (Typ MESSAGE oder NATIVE), für NONDIAGNOSTIC if bytesToSend != null
        /// </summary>
        public byte[] BytesToSend { get { return bytesToSend; } set { setBytesToSend(value); } }

        // Bytefolgen und Adresse

        private uint sourceAddress = ComProtocol.ADDRESS_NOVALUE;
        /// <summary>
        /// Nur bei NONDIAGNOSTIC gesetzt (ansonsten = ComProtocol.ADDRESS_NOVALUE)
        /// </summary>
        public uint SourceAddress { get { return sourceAddress; } set { setSourceAddress(value); } }
        private uint targetAddress = ComProtocol.ADDRESS_NOVALUE;
        /// <summary>
        /// Nur bei NONDIAGNOSTIC gesetzt (ansonsten = ComProtocol.ADDRESS_NOVALUE)
        /// </summary>
        public uint TargetAddress { get { return targetAddress; } set { setTargetAddress(value); } }
        // Zyklus und Ausführung
        private int cycleTime;
        /// <summary>
        /// Zykluszeit in ms (Verzögerung zwischen 2 Aufrufen)
        /// </summary>
        public int CycleTime
        {
            get { return cycleTime; }
            set
            {
                cycleTime = value;
                updateTimeNextExecuteAfterSettingsChange();
            }
        }

        /// <summary>
        /// LetzteZykluszeit in ms (Vergangene Zeit zwischen letzter Ausführung und der davorigen Ausführung)
        /// </summary>
        public int LastCycleTime { get; private set; } = -1;

        /// <summary>
        /// Einstellbare Eigenschaft, ob der Service sofort nach Verfügbarkeit ausgeführt werden soll oder nicht
        /// </summary>
        private bool executeRightOnStart;
        /// <summary>
        /// Einstellbare Eigenschaft, ob der Service sofort nach Verfügbarkeit ausgeführt werden soll oder nicht
        /// </summary>
        public bool ExecuteRightOnStart
        {
            get { return executeRightOnStart; }
            set
            {
                executeRightOnStart = value;
                updateTimeNextExecuteAfterSettingsChange();
            }
        }
        private bool idleCommOnly;
        /// <summary>
        /// Einstellbare Eigenschaft, ob der Service nur bei einem Kommunikationsstillstand ausgeführt werden soll
        /// </summary>
        public bool IdleCommOnly
        {
            get { return idleCommOnly; }
            set
            {
                idleCommOnly = value;
                updateTimeNextExecuteAfterSettingsChange();
            }
        }
        private bool isActive = true;
        /// <summary>
        /// Einstellbare Eigenschaft, ob der Service aktiv ist (also Kommunikation betreibt) oder nicht
        /// </summary>
        public bool IsActive { get { return isActive; } set { setIsActive(value); } }
        /// <summary>
        /// Zeitpunkt der letzten Ausführung
        /// </summary>
        private DateTime timeLastExecution = DateTime.MinValue;
        public DateTime TimeLastExecution { get { return timeLastExecution; } }
        /// <summary>
        /// Zeitpunkt der nächsten Ausführung (bzw. Ausführung-Überlegung) falls aktiv, ansonsten DateTime.MaxValue
        /// </summary>
        private DateTime timeNextExecution = DateTime.MinValue;
        /// <summary>
        /// (geplanter) Zeitpunkt der nächsten Ausführung (bzw. Ausführung-Überlegung)
        /// </summary>
        public DateTime TimeNextExecution { get { return timeNextExecution; } }
        /// <summary>
        /// Gibt das Ergebnis der letzten Ausführung zurück
        /// </summary>
        private ODXExecuteResult lastResult;
        public ODXExecuteResult LastResult { get { return lastResult; } }

        /// <summary>
        /// Ist <value>true</value> wenn das Protokoll nicht bereitstand
        /// </summary>
        private bool protocolNotReady = false;
        public bool ProtocolNotReady { get { return protocolNotReady; } }

        /// <summary>
        /// Gibt an, ob die letzte Ausführung OK war
        /// </summary>
        public bool ExecutionIsOK
        {
            get
            {
                return isActive && !protocolNotReady && lastResult != null && lastResult.Error == null;
            }
        }
        /// <summary>
        /// Gibt an, ob bei der letzten Ausführung ein Fehler auftrat
        /// </summary>
        public bool ExecutionHasError
        {
            get
            {
                return isActive && !protocolNotReady && lastResult != null && lastResult.Error != null;
            }
        }

        private bool timeNextExecutionIsInInitMode = true;
        /// <summary>
        /// Zyklischen Service als einzufügenden Kommunikationsservice anlegen
        /// </summary>
        /// <param name="commService">Das Kommunikationsservice</param>
        /// <param name="noResponse">Wenn TRUE, wird keine Antwort erwartet</param>
        /// <param name="cycleTime">Zykluszeit in ms</param>
        /// <param name="executeRightOnStart">Wenn TRUE, wird das Kommunikationsservice sofort nach Verfügbarkeit ausgesendet, ansonsten erst nach cycleTime nach Verfügbarkeit</param>
        /// <param name="idleCommOnly">Wenn TRUE, wird das Kommunikationsservice nur ausgesendet bei Kommunikationsstillstand, ansonsten kontinuierlich</param>
        public CyclicService(ODXCommService commService, bool noResponse, int cycleTime, bool executeRightOnStart = false, bool idleCommOnly = false)
        {
            type = CyclicServiceType.SERVICE;

            this.commService = commService;
            this.noResponse = noResponse;
            this.cycleTime = cycleTime;

            this.executeRightOnStart = executeRightOnStart;
            this.idleCommOnly = idleCommOnly;

            initTimeNextExecute();
        }

        /// <summary>
        /// Zyklischen Service als einzufügende Bytefolge anlegen
        /// </summary>
        /// <param name="bytesToSend">Die zu sendende Bytefolge</param>
        /// <param name="isNative">Wenn FALSE, wird die Bytefolge durch das Protokoll gesendet (bzw. vorher prozessiert),
        /// wenn TRUE, wird die Bytefolge vollkommen "nativ" an den EDIC-Treiber gesendet</param>
        /// <param name="noResponse">Wenn TRUE, wird keine Antwort erwartet</param>
        /// <param name="cycleTime">Zykluszeit in ms</param>
        /// <param name="executeRightOnStart">Wenn TRUE, wird das Kommunikationsservice sofort nach Verfügbarkeit ausgesendet, ansonsten erst nach cycleTime nach Verfügbarkeit</param>
        /// <param name="idleCommOnly">Wenn TRUE, wird das Kommunikationsservice nur ausgesendet bei Kommunikationsstillstand, ansonsten kontinuierlich</param>
        public CyclicService(byte[] bytesToSend, bool isNative, bool noResponse, int cycleTime, bool executeRightOnStart = false, bool idleCommOnly = false)
        {
            type = isNative ? CyclicServiceType.NATIVE : CyclicServiceType.MESSAGE;

            this.bytesToSend = bytesToSend;

            this.noResponse = noResponse;
            this.cycleTime = cycleTime;

            this.executeRightOnStart = executeRightOnStart;
            this.idleCommOnly = idleCommOnly;

            initTimeNextExecute();
        }

        /// <summary>
        /// Zyklischen Service als einzufügende Bytefolge mit Adressen anlegen
        /// </summary>
        /// <param name="nonDiagnosticPDU">Die zu sendende Bytefolge</param>
        /// <param name="sourceAddress">Die Quell-Adresse</param>
        /// <param name="targetAddress">Die Ziel-Adresse</param>
        /// <param name="noResponse">Wenn TRUE, wird keine Antwort erwartet</param>
        /// <param name="cycleTime">Zykluszeit in ms</param>
        /// <param name="executeRightOnStart">Wenn TRUE, wird das Kommunikationsservice sofort nach Verfügbarkeit ausgesendet, ansonsten erst nach cycleTime nach Verfügbarkeit</param>
        /// <param name="idleCommOnly">Wenn TRUE, wird das Kommunikationsservice nur ausgesendet bei Kommunikationsstillstand, ansonsten kontinuierlich</param>
        public CyclicService(byte[] nonDiagnosticPDU, uint sourceAddress, uint targetAddress, bool noResponse, int cycleTime, bool executeRightOnStart = false, bool idleCommOnly = false)
        {
            type = CyclicServiceType.NONDIAGNOSTIC;

            bytesToSend = nonDiagnosticPDU;
            this.sourceAddress = sourceAddress;
            this.targetAddress = targetAddress;

            this.noResponse = noResponse;
            this.cycleTime = cycleTime;

            this.executeRightOnStart = executeRightOnStart;
            this.idleCommOnly = idleCommOnly;

            initTimeNextExecute();
        }

        private void setCommService(ODXCommService service)
        {
            if (type != CyclicServiceType.SERVICE)
                throw new InvalidOperationException("Services können nur beim Typ SERVICE gesetzt werden");

            commService = service;
        }
        private void setBytesToSend(byte[] bytes)
        {
            if (type == CyclicServiceType.SERVICE)
                throw new InvalidOperationException("Bytefolgen können nicht beim Typ SERVICE gesetzt werden");

            bytesToSend = bytes;
        }
        private void setSourceAddress(uint srcAddress)
        {
            if (type != CyclicServiceType.NONDIAGNOSTIC)
                throw new InvalidOperationException("Adressen können nur beim Typ NONDIAGNOSTIC gesetzt werden");

            sourceAddress = srcAddress;
        }
        private void setTargetAddress(uint trgAddress)
        {
            if (type != CyclicServiceType.NONDIAGNOSTIC)
                throw new InvalidOperationException("Adressen können nur beim Typ NONDIAGNOSTIC gesetzt werden");

            targetAddress = trgAddress;
        }

        private void initTimeNextExecute()
        {
            timeNextExecutionIsInInitMode = true;
            if (idleCommOnly || !isActive)
            {
                timeNextExecution = DateTime.MaxValue;
            }
            else if (executeRightOnStart)
            {
                timeNextExecution = DateTime.Now;
            }
            else
            {
                timeNextExecution = DateTime.Now.AddMilliseconds(cycleTime);
            }
        }
        private void setTimeNextExecuteAfterExecution()
        {
            timeNextExecutionIsInInitMode = false;
            if (idleCommOnly || !isActive)
            {
                timeNextExecution = DateTime.MaxValue;
            }
            else
            {
                timeNextExecution = timeLastExecution.AddMilliseconds(cycleTime);
            }
        }
        private void updateTimeNextExecuteAfterSettingsChange()
        {
            if (timeNextExecutionIsInInitMode || timeLastExecution == DateTime.MinValue)
            {
                initTimeNextExecute();
            }
            else
            {
                setTimeNextExecuteAfterExecution();
            }
        }

        internal void commSessionInitialized()
        {
            initTimeNextExecute();
        }

        /// <summary>
        /// Prüft, ob es jetzt oder doch erst später ausgeführt werden muss
        /// </summary>
        internal bool hasToBeExecuted(DateTime timeLastProtocolSend)
        {
            if (!isActive) return false;

            timeNextExecutionIsInInitMode = false;

            if (idleCommOnly)
            {
                return DateTime.Now.Subtract(timeLastProtocolSend).TotalMilliseconds >= cycleTime;
            }
            else
            {
                return DateTime.Now >= timeNextExecution;
            }
        }
        /// <summary>
        /// setzt das zeitliche Execution-State Verhalten und merkt sich das Ergebnis bzw. den aufgetretenen Fehler
        /// </summary>
        internal void reportExecution(DateTime timeExecution, ODXExecuteResult execResult)
        {
            LastCycleTime = timeLastExecution == DateTime.MinValue ? -1 : Convert.ToInt32(timeExecution.Subtract(timeLastExecution).TotalMilliseconds);
            protocolNotReady = false;
            timeLastExecution = timeExecution;
            lastResult = execResult;
            setTimeNextExecuteAfterExecution();
        }
        
        internal void reportProtocolNotReady()
        {
            protocolNotReady = true;
        }

        public override string ToString()
        {
            return String.Format("CyclicService({0}, {1}{2}, {3}ms)", type.ToString(),
                type != CyclicServiceType.NONDIAGNOSTIC ? String.Empty : GetAddressStr(sourceAddress) + "=>" + GetAddressStr(targetAddress) + ", ",
                (type == CyclicServiceType.SERVICE) ? commService.Name : 
                (bytesToSend == null || bytesToSend.Length == 0) ? 
                "[NoBytes]" : PelteNix.Tools.Coder.ByteArrayToHexString(bytesToSend, " "), cycleTime);
        }
        private static string GetAddressStr(uint address)
        {
            return (address == ComProtocol.ADDRESS_NOVALUE) ? "[NoAddress]" : "0x" + address.ToString("X2");
        }

        private void setIsActive(bool active)
        {
            if (isActive == active) return;
            isActive = active;
            initTimeNextExecute();
        }
    }
}
