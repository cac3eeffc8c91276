/*
 * Implements a KWP2000 protocol over the K-Line base protocol, building its frames through a
 * shared Kwp2000_PFrame. The constructor registers the protocol's own ComParams, sets defaults for
 * inherited ones, and binds frame settings to those ComParams. When the driver needs it,
 * configureDriver also installs a length-based receive assistant, whose length info is rebuilt
 * whenever the header format or checksum check changes. doActivation rejects unsupported settings
 * and loads the bus addresses into the frame. doTransceive and doReceive run under operationLock,
 * adjust frame addresses and the assistant for the single call, and report failures in the result
 * object instead of throwing. initDiagSession does either nothing or a wake-up followed by the
 * StartCommunication request, depending on the init mode.
 */
using System;
using AS.Logging;
using PelteNix.ODXData;
using PelteNix.Drivers;
using PelteNix.Protocols.Frames;
using PelteNix.Tools;
using PelteNix.Drivers.Utilities;

namespace PelteNix.Protocols
{
    /// <summary>
    /// Most ComParams below are bound to the frame or read in doActivation and initDiagSession, so
    /// changing one affects framing, activation checks or session setup.
    /// </summary>
    public class Kwp2000_Protocol : KLineBase_Protocol
    {
        #region [Properties]

        /// <summary>
        /// Addressierungsart. TRUE = Functional Addressing. FALSE = Physical Addressing
        /// (siehe §7.5 ISO14230-2)
        /// </summary>
        protected readonly ComParamDataWrapper<bool> kwp2k_AddressingMode;
        /// <summary>
        /// Read in doActivation, where any value other than false makes activation throw.
        /// </summary>
        public ComParamDataWrapper<bool> AddressingMode { get { return kwp2k_AddressingMode; } }

        /// <summary>
        /// Gibt an, ob die Checksumme der Telegramme geprüft werden soll.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> kwp2k_ChecksumCheck;
        /// <summary>
        /// Bound to kwpFrame.checksumCheck in the constructor. A change also rebuilds the receive
        /// assistant's length info.
        /// </summary>
        public ComParamDataWrapper<bool> ChecksumCheck { get { return kwp2k_ChecksumCheck; } }

        /// <summary>
        /// Gibt an, ob die Checksumme der Telegramme berechnet bzw. gesetzt werden soll.
        /// </summary>
        protected readonly ComParamDataWrapper<bool> kwp2k_ChecksumGeneration;
        /// <summary>
        /// Bound to kwpFrame.checksumGeneration in the constructor.
        /// </summary>
        public ComParamDataWrapper<bool> ChecksumGeneration { get { return kwp2k_ChecksumGeneration; } }

        /// <summary>
        /// Längenangabe des Headers sowie ob die Checksumme angehängt werden soll.
        /// </summary>
        protected readonly ComParamDataWrapper<Kwp2000_PFrame.HeaderFormat> kwp2k_HeaderFormat;
        /// <summary>
        /// Bound to kwpFrame.headerFormat. A change rebuilds the receive assistant's length info,
        /// because the expected telegram length depends on it.
        /// </summary>
        public ComParamDataWrapper<Kwp2000_PFrame.HeaderFormat> HeaderFormat { get { return kwp2k_HeaderFormat; } }

        /// <summary>
        /// Der Modus des Verbindungsaufbaus.
        /// </summary>
        protected readonly ComParamDataWrapper<Kwp2k_InitMode> kwp2k_InitMode;
        /// <summary>
        /// Chooses the path in initDiagSession. doActivation accepts only NOINIT and FASTINIT.
        /// </summary>
        public ComParamDataWrapper<Kwp2k_InitMode> InitMode { get { return kwp2k_InitMode; } }
        
        /// <summary>
        /// Kwp2000-Startcommunication Request (siehe ISO 14230-2)
        /// </summary>
        protected readonly ComParamDataWrapper<byte[]> kwp2k_StartCommRequest;
        /// <summary>
        /// The bytes sent unframed as the FASTINIT request in initDiagSession. They are used as
        /// configured and are not validated here.
        /// </summary>
        public ComParamDataWrapper<byte[]> StartCommRequest { get { return kwp2k_StartCommRequest; } }

        #endregion

        /// <summary>
        /// Modus des Verbindungsaufbaus.
        /// </summary>
        public enum Kwp2k_InitMode
        {
            /// <summary>
            /// 5-Baud Init (wird aktuell nicht unterstützt)
            /// </summary>
            FIVEBAUDINIT = 0,

            /// <summary>
            /// Kein Init (nach Vollbyte-Wakeup keine Startcommunination Request absetzen)
            /// </summary>
            NOINIT = 1,

            /// <summary>
            /// Fast Init (nach Vollbyte-Wakeup Startcommunination Request absetzen)
            /// </summary>
            FASTINIT = 2,
        }

        /// <summary>
        /// The single frame instance for this protocol. It is handed to the base class as pFrame,
        /// so any change to its addresses or settings affects every send and receive.
        /// </summary>
        private Kwp2000_PFrame kwpFrame = new Kwp2000_PFrame();
        /// <summary>
        /// Stays null unless the driver reports that a receive assistant is needed. Every later use
        /// checks for null first.
        /// </summary>
        private SimpleLengthTelegramReceiveAssistant telRcvAssistant;
        /// <summary>
        /// The one length entry this protocol has registered with the assistant. doTransceive and
        /// doReceive toggle its active flag temporarily.
        /// </summary>
        private SimpleLengthTelegramReceiveAssistant.LengthInfo telRcvAssiLengthInfo;

        /// <summary>
        /// Protoll-Ebene des siplen Kwp2000-Protokolls
        /// Diese Klasse ist abgeleitet von der Klasse ComProtocol
        /// und implementiert die Protokollebene.
        /// Durch Vererbung sind alle öffentlichen Methoden der Protokollebene verfügbar.
        /// </summary>
        /// <param name="msgMgr">Message-Manager für diese Instanz</param>
        /// <param name="diagLayer">Diag-Layer für Kwp2000 siplen</param>
        /// <param name="deviceCode">DeviceCode für die Instanz</param>
        public Kwp2000_Protocol(AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer, string deviceCode) :
            base(msgMgr, diagLayer, deviceCode)
        {
            
            // Must come before any frame binding or driver configuration, so the base class works
            // on the same frame.
            pFrame = kwpFrame;

            #region Eigene ComParam des Kwp2000-Protokolls

            // Any failure while creating a ComParam is logged and rethrown, so construction fails
            // instead of leaving a wrapper field null.
            try
            {
                // Takes effect at object activation, which is why doActivation reads and checks
                // it.
                this.addComParamDataWrapper(kwp2k_AddressingMode = new ComParamDataWrapper<bool>(
                    "AddressingMode", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 1, 0, false));
                // Takes effect immediately, so the bound frame setting changes without a new
                // activation.
                this.addComParamDataWrapper(kwp2k_ChecksumCheck = new ComParamDataWrapper<bool>(
                    "ChecksumCheck", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 1, 0, true));
                this.addComParamDataWrapper(kwp2k_ChecksumGeneration = new ComParamDataWrapper<bool>(
                    "ChecksumGeneration", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 1, 0, true));
                // The default THREE_BYTE_HEADER applies when no other value is configured.
                this.addComParamDataWrapper(kwp2k_HeaderFormat = new ComParamDataWrapper<Kwp2000_PFrame.HeaderFormat>(
                    "HeaderFormat", ComParamDataWrapperBase.TakeEffectType.Immediately, this, Kwp2000_PFrame.HeaderFormat.THREE_BYTE_HEADER));
                this.addComParamDataWrapper(kwp2k_InitMode = new ComParamDataWrapper<Kwp2k_InitMode>(
                    "InitMode", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, Kwp2k_InitMode.FASTINIT));
                // The default request bytes are used unless the ComParam is configured otherwise.
                this.addComParamDataWrapper(kwp2k_StartCommRequest = new ComParamDataWrapper<byte[]>(
                    "StartCommRequest", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, new byte[] { 0x81, 0x11, 0xF1, 0x81, 0x04 }));
            }
            catch (Exception e)
            {
                // The exception is logged with its message and then rethrown unchanged.
                log(AsMessageCategory.ERROR_LO, "ComParam-Suche: " + e.Message);
                throw;
            }

            #endregion

            #region DefaultValues setzen

            // Defaults for inherited base-class parameters. They apply only where no value is
            // already stored, so configured values win.
            ap_ReceiveBuffer_AutomClear.setWorkValue_ifNotInDB(true);
            ap_TesterPresentStrictTimeHandling.setWorkValue_ifNotInDB(false);
            ap_TesterPresentMaxErrors.setWorkValue_ifNotInDB(2);

            // Wake-up defaults for the K-Line base. requestWakeUp in initDiagSession relies on
            // them.
            klbp_WakeUpHandling.setWorkValue_ifNotInDB(true);
            klbp_WakeUpTime.setWorkValue_ifNotInDB(5000);
            klbp_WakeUpPattern.setWorkValue_ifNotInDB(0xF0);
            klbp_WakeUpBaudrate.setWorkValue_ifNotInDB(200);
            klbp_WaitAfterWakeUp.setWorkValue_ifNotInDB(0);

            #endregion

            #region Werte und Methoden von/mit Protokoll-ComParams synchronisieren.

            // Connects frame settings to the ComParams, so the frame follows their current values.
            this.kwpFrame.checksumCheck.connectWrapper(this.kwp2k_ChecksumCheck);
            this.kwpFrame.checksumGeneration.connectWrapper(this.kwp2k_ChecksumGeneration);
            this.kwpFrame.headerFormat.connectWrapper(this.kwp2k_HeaderFormat);

            // The frame's incoming address filters follow the K-Line base filter parameters.
            this.kwpFrame.incommingTargetAddressFilter.connectWrapper(this.klbp_IncommingTargetAddressFilter);
            this.kwpFrame.incommingSourceAddressFilter.connectWrapper(this.klbp_IncommingSourceAddressFilter);

            #endregion

            #region "Low-Level-Schnittstelle" konfigurieren (wichtig)
            // Decides whether configureDriver runs here or is left to a derived constructor.
            if (typeof(Kwp2000_Protocol) == this.GetType())
            {
                // Bei ODX-Comm-Protokollen, die von diesem Protokoll erben,
                // darf NICHT im Konstruktor dieser Klasse konfiguriert werden (sondern im Konstruktor der
                // davon erbenden Klasse), ansonsten wird die Methode 
                // "configureDriver_NewProtocolExtension" dieses Protokolls nicht ausgeführt -> Fehler
                //
                // Wenn aber "typeof(Kwp2000_Protocol) == this.GetType()" dann ist es zu DEUTSCH!
                // Dieses Protokoll bietet keinerlei Erweiterungsmöglichkeit, also hier konfigurieren.

                configureDriver();
            }
            #endregion
        }


        protected override void configureDriver()
        {
            // The base configuration runs first, so kLineDriver is set up before this protocol
            // attaches its assistant.
            base.configureDriver();
            configureDriver_ThisProtocol();
        }

        #region "Low-Level-Schnittstelle".configureDriver
        /// <summary>
        /// Does nothing when the driver does not need a receive assistant. In that case both
        /// assistant fields stay null.
        /// </summary>
        private void configureDriver_ThisProtocol()
        {
            // "TelegramReceiveAssistant"

            if (kLineDriver.TelReceiveAssistant_Needed.V)
            {
                telRcvAssistant = new SimpleLengthTelegramReceiveAssistant();
                // Installs the assistant on the driver, passing false.
                kLineDriver.setTelReceiveAssistant(telRcvAssistant, false);
                // The length info is derived from the frame's current header and checksum
                // settings. It may be null, so it is added only when present.
                telRcvAssiLengthInfo = kwpFrame.generateSimpleLengthTelRcvAssLengthInfo();

                if (telRcvAssiLengthInfo != null) telRcvAssistant.addLengthInfo(telRcvAssiLengthInfo);
                log(AsMessageCategory.DEBUG, "TelegramReceiveAssistant-LengthInfo geändert: " + telRcvAssiLengthInfo);

                // Header format or checksum check changes alter the expected telegram length, so
                // both trigger a rebuild.
                kwp2k_HeaderFormat.ValueChanged += new EventHandler(kwp2k_ComParamTelRcvAssi_ValueChanged);
                kwp2k_ChecksumCheck.ValueChanged += new EventHandler(kwp2k_ComParamTelRcvAssi_ValueChanged);
            }
        }
        /// <summary>
        /// Rebuilds the length entry after a ComParam change. Without the assistant nothing
        /// happens.
        /// </summary>
        private void kwp2k_ComParamTelRcvAssi_ValueChanged(object sender, EventArgs e)
        {
            if (telRcvAssistant != null)
            {
                // The old entry is removed before the new one is added, so this protocol never has
                // two length entries registered at once.
                if (telRcvAssiLengthInfo != null) telRcvAssistant.removeLengthInfo(telRcvAssiLengthInfo);
                telRcvAssiLengthInfo = kwpFrame.generateSimpleLengthTelRcvAssLengthInfo();
                if (telRcvAssiLengthInfo != null) telRcvAssistant.addLengthInfo(telRcvAssiLengthInfo);
                log(AsMessageCategory.DEBUG, "TelegramReceiveAssistant-LengthInfo geändert: " + telRcvAssiLengthInfo);
            }
        }
        #endregion

        /// <summary>
        /// Validates the configuration before base activation, so a bad setting stops activation
        /// before base.doActivation runs.
        /// </summary>
        protected override void doActivation()
        {
            // Only physical addressing (false) is accepted. The ComParam default is false.
            if (kwp2k_AddressingMode.V != false)
            {
                throw new ODXCommException(ODXErrorCategory.CONFIG, this, nameof(Kwp2000_Protocol), 101,
                    "Aktuell wird nur \"physical\" (0) Addressing unterstützt");
            }
            // Nur FAST_INIT und ... => implizit FastInit des Wakeup-Verfahrens
            if (kwp2k_InitMode.V != Kwp2k_InitMode.NOINIT && kwp2k_InitMode.V != Kwp2k_InitMode.FASTINIT)
            {
                // FIVEBAUDINIT or any undefined value fails with error code 102.
                throw new ODXCommException(ODXErrorCategory.CONFIG, this, nameof(Kwp2000_Protocol), 102,
                    "Aktuell wird nur InitMode \"No Initialisation\" (1) und \"Fast Initialisation\" (2) unterstützt");
            }

            // Von Protokollparameter auf Busadresse (im Frame) im Kwp2000 umladen
            kwpFrame.sourceAddress.V = klbp_SourceAddress.V;
            // The frame uses protocol addresses from activation onward. doTransceive and doReceive
            // may set them again per call.
            kwpFrame.targetAddress.V = klbp_TargetAddress.V;

            // Runs only after both checks pass and the frame addresses are set.
            base.doActivation();
        }
        

        /// <summary>
        /// Sends a request and optionally waits for a response. Every error is returned in
        /// transceiveResult.Error and never thrown.
        /// </summary>
        protected override ODXTransceiveResult doTransceive(byte[] request, int reqIndex, int reqLength, 
            bool expectResponse, bool noFrame, uint sourceAddress, uint targetAddress, string infoText)
        {
            var transceiveResult = new ODXTransceiveResult(request, reqIndex, reqLength);

            // Explicit addressing applies when either address is given. For example, a source of
            // ADDRESS_NOVALUE with a target of 0x10 still counts.
            var useSrcTrgAddress = (sourceAddress != ADDRESS_NOVALUE || targetAddress != ADDRESS_NOVALUE);
            
            // Serializes with doReceive and initDiagSession, because all three change the shared
            // frame and assistant state.
            lock (operationLock)
            {
                try
                {
                    // Ggf. den Assistant für diese Kommunikation ausschalten
                    var telRcvAssiLenLenInfoActBuff = false;
                    // The length entry is switched off only for unframed or explicitly addressed
                    // requests that expect a response. Its previous active state is saved so it
                    // can be restored.
                    if ((noFrame || useSrcTrgAddress) && expectResponse && telRcvAssiLengthInfo != null)
                    {
                        telRcvAssiLenLenInfoActBuff = telRcvAssiLengthInfo.active;
                        telRcvAssiLengthInfo.active = false;
                    }

                    // Protokoll-Busadresse auf Frame-Busadresse setzen (Originalwert puffern)

                    var srcBuff = kwpFrame.sourceAddress.V;
                    // Keeps the frame's current addresses so an explicitly addressed call can put
                    // them back afterward.
                    var trgBuff = kwpFrame.targetAddress.V;

                    // Senden 

                    if (useSrcTrgAddress)
                    {
                        // Senderadresse nur überschreiben, wenn angegeben
                        kwpFrame.sourceAddress.V = sourceAddress != ComProtocol.ADDRESS_NOVALUE ?
                            Convert.ToByte(sourceAddress) : klbp_SourceAddress.V;
                        // A missing address falls back to the protocol ComParam. For example, a
                        // target of 0x10 with no source sends from klbp_SourceAddress to 0x10.
                        // Convert.ToByte throws for values above 255, and the outer catch reports
                        // that as error 499.
                        kwpFrame.targetAddress.V = targetAddress != ComProtocol.ADDRESS_NOVALUE ?
                            Convert.ToByte(targetAddress) : klbp_TargetAddress.V;
                    }
                    else
                    {
                        // Without explicit addresses, the frame gets the protocol addresses. These
                        // are not restored later.
                        kwpFrame.sourceAddress.V = klbp_SourceAddress.V;
                        kwpFrame.targetAddress.V = klbp_TargetAddress.V;
                    }

                    // diese werden von (klbp_transceive) gesetzt
                    byte[] sentPDU = null;
                    byte[] receivedPDU = null;
                    byte[] receivedMsgPDU = null;

                    try
                    {
                        // Explicitly addressed requests are passed with the no-frame flag set, the
                        // same way as unframed ones.
                        klbp_transceive(transceiveResult.SentMsg, expectResponse, noFrame || useSrcTrgAddress, infoText,
                            out sentPDU, out receivedPDU, out receivedMsgPDU);
                    }
                    catch (Exception ex)
                    {
                        // A transfer failure is stored with code 402 rather than thrown, so the
                        // address restore and assistant re-enable below still run.
                        transceiveResult.Error = ODXCommException.Create(ex, this, nameof(Kwp2000_Protocol), 402, "SendReceive");
                    }

                    // Ergebnisse übernehmen
                    transceiveResult.SentPDU = sentPDU;
                    // The PDUs are copied even after an error, so the result may hold partial data
                    // or nulls.
                    transceiveResult.ReceivedPDU = receivedPDU;
                    transceiveResult.ReceivedMsg = receivedMsgPDU;


                    // Protokollbusadresse wieder restaurieren
                    if (useSrcTrgAddress)
                    {
                        // The addresses saved before the call are restored, so the explicit
                        // addresses apply to this call only.
                        kwpFrame.sourceAddress.V = srcBuff;
                        kwpFrame.targetAddress.V = trgBuff;
                    }

                    // evtl. Assistant wieder einschalten
                    if (telRcvAssiLenLenInfoActBuff)
                    {
                        // The entry is re-enabled only if it was active before, so an entry that
                        // was already inactive stays off.
                        telRcvAssiLengthInfo.active = true;
                    }
                }
                catch (Exception ex)
                {
                    // Failures outside the transfer, such as address conversion, are reported with
                    // code 499.
                    transceiveResult.Error = ODXCommException.Create(ex, this, nameof(Kwp2000_Protocol), 499, "Allgemein");
                }
            }
            // Callers must check Error, because the method returns a result even when something
            // failed.
            return transceiveResult;
        }

        protected override ODXReceiveResult doReceive(bool noFrame, string infoText)
        {
            // Taken before the lock is acquired, so the start time given to klbp_receive includes
            // any wait for the lock.
            var startTransceive = DateTime.Now;

            var receiveResult = new ODXReceiveResult();
            
            lock (operationLock)
            {
                try
                {
                    // evtl. Telegrammassistent für diesen Request ausschalten
                    var telRcvAssiLengthInfoActBuff = false;
                    // Unlike doTransceive, only the noFrame flag decides whether the length entry
                    // is switched off.
                    if (noFrame && telRcvAssiLengthInfo != null)
                    {
                        telRcvAssiLengthInfoActBuff = telRcvAssiLengthInfo.active;
                        telRcvAssiLengthInfo.active = false;
                    }
                    // Each receive resets the frame to the protocol addresses, which clears any
                    // leftover explicit addressing.
                    kwpFrame.sourceAddress.V = klbp_SourceAddress.V;
                    kwpFrame.targetAddress.V = klbp_TargetAddress.V;

                    byte[] receivedPDU = null;
                    byte[] receivedMsgPDU = null;

                    try
                    {
                        // Receive errors are stored with code 501, so re-enabling the assistant
                        // below still happens.
                        klbp_receive(noFrame, infoText, startTransceive, out receivedPDU, out receivedMsgPDU);
                    }
                    catch (Exception ex)
                    {
                        receiveResult.Error = ODXCommException.Create(ex, this, nameof(Kwp2000_Protocol), 501, "Receive");
                    }

                    receiveResult.ReceivedPDU = receivedPDU;
                    receiveResult.ReceivedMsg = receivedMsgPDU;
                    
                    // evtl. Telegrammassistent wieder einschalten
                    if (telRcvAssiLengthInfoActBuff)
                    {
                        // Restores the assistant state saved before the receive.
                        telRcvAssiLengthInfo.active = true;
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure is reported with code 599.
                    receiveResult.Error = ODXCommException.Create(ex, this, nameof(Kwp2000_Protocol), 599, "Allgemein");
                }
            }
            return receiveResult;
        }

        /// <summary>
        /// Initialisiert die Kommunikation (inkl. evtl. ECU-Wakeup). Der Wakeup findet über die Schnittstellenkarte statt.
        /// Der Verbindungsaufbau (Initialisierung der Kommunikation) erfolgt über den in Kwp2000 vorgesehen Befehl "StartCommunication".
        /// </summary>
        /// <param name="workNecessary">TRUE, wenn eine Initialisierung ausgeführt wurde, bei NoInit FALSE</param>
        /// <returns>Initialisierung erfolgreich bzw. NoInit TRUE, Fehler oder undefinierter InitMode FALSE</returns>
        protected override bool initDiagSession(out bool workNecessary)
        {
            // Holding operationLock here keeps the wake-up and the StartCommunication exchange
            // together, with no other transfer in between.
            lock (operationLock)
            {
                switch (kwp2k_InitMode.V)
                {
                    // NOINIT reports success without bus traffic, and workNecessary is false.
                    case Kwp2k_InitMode.NOINIT:
                        // No-Init :-)
                        workNecessary = false;
                        return true;
                    case Kwp2k_InitMode.FASTINIT:
                        // mit "StartCommunication"-Request (Kwp2000 FastInit)
                        requestWakeUp();
                        // After the wake-up, the configured request is sent unframed and a
                        // response is expected.
                        var ret1 = doTransceive(kwp2k_StartCommRequest.V, 0, kwp2k_StartCommRequest.V.Length,
                            true, true, "FastInit");

                        // Set to true even when the request failed, because initialisation was
                        // attempted.
                        workNecessary = true;
                        // Succeeds only if the transceive result carries no error.
                        return ret1.Error == null;
                    // Any other mode, such as FIVEBAUDINIT, fails without sending anything.
                    default:
                        // undefined InitMode
                        workNecessary = false;
                        return false;
                }
            }
        }
    }
}
