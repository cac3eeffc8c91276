/*
 * Sends and receives diagnostic messages over a CAN driver, splitting long requests into a first
 * frame plus consecutive frames and putting multi-frame responses back together. The constructor
 * registers the communication parameters with their defaults and fetches the driver. doActivation
 * then copies their values into the driver and into the isoTpFrame helper, builds the flow-control
 * frame, opens the driver and sets the receive filter. transmit_intern and receive_intern both run
 * under operationLock and share receiveBuffer, flowControlFrame and isoTpFrame, so activation must
 * come before any transfer. Errors during a transfer are usually returned in the result objects
 * instead of being thrown.
 */
using System;
using System.Threading;

using AS.Logging;
using PelteNix;
using PelteNix.Tools;
using PelteNix.ODXData;
using PelteNix.Drivers;
using PelteNix.Protocols.Frames;

namespace PelteNix.Protocols
{
	/// <summary>
	/// Bietet eine ComProtocol-Schnittstelle für eine Kommunikation mit einem Steuergerät über CAN nach ISO-15765-2 inkl. ISO-14229
	/// </summary>
    public class IsoTp_Protocol : Advanced_Protocol
    {
		/// <summary>
		/// Bytes in one CAN frame. The constructor copies it into isoTpFrame.packetSize, and
		/// transmit_intern uses it as the largest request it will send without framing.
		/// </summary>
		public const int PACKETSIZE = 8;

        protected readonly ComParamDataWrapper<int> isoTp_Baudrate;
        protected readonly ComParamDataWrapper<bool> isoTp_PhysicalInterface;
        protected readonly ComParamDataWrapper<bool> isoTp_PhysicalAddressingMode;
        protected readonly ComParamDataWrapper<uint> isoTp_PhysicalRequestCANID;
        protected readonly ComParamDataWrapper<uint> isoTp_PhysicalResponseCANID;
        protected readonly ComParamDataWrapper<CAN_Driver.FrameFormatType> isoTp_FrameFormat;
        protected readonly ComParamDataWrapper<IsoTp_PFrame.AddressingScheme> isoTp_AddressingScheme;
        protected readonly ComParamDataWrapper<byte> isoTp_DiagnosticAddress;
        protected readonly ComParamDataWrapper<byte> isoTp_FrameFillerByte;
        protected readonly ComParamDataWrapper<bool> isoTp_FrameFillerByteHandling;
        protected readonly ComParamDataWrapper<int> isoTp_BlockSize;
        protected readonly ComParamDataWrapper<int> isoTp_StMin;
        protected readonly ComParamDataWrapper<int> isoTp_MaxNumWaitFrames;
        protected readonly ComParamDataWrapper<byte[]> isoTp_TesterPresentMessage;
        protected readonly ComParamDataWrapper<bool> isoTp_TesterPresentRespReq;
        protected readonly ComParamDataWrapper<int> isoTp_NumberOfErrorRepetitions;
        protected readonly ComParamDataWrapper<int> isoTp_nCs;
        protected readonly ComParamDataWrapper<int> isoTp_nBr;
        protected readonly ComParamDataWrapper<int> isoTp_nBs_Timeout;
        protected readonly ComParamDataWrapper<int> isoTp_nCr_Timeout;
        protected readonly ComParamDataWrapper<int> isoTp_RequestTime;
        protected readonly ComParamDataWrapper<int> isoTp_ResponseTimeout;
        protected readonly ComParamDataWrapper<int> isoTp_ErrorRepetitionDelay;

        /// <summary>
        /// Assigned in the constructor and replaced by setDeviceCode, so code that keeps its own
        /// reference can end up holding a driver that is no longer used.
        /// </summary>
        private CAN_Driver canDriver;
        /// <summary>
        /// Helper that builds and parses the frames. doActivation refreshes its addressing, filler
        /// and flow-control settings, so it only reflects parameter changes after the next
        /// activation.
        /// </summary>
        private IsoTp_PFrame isoTpFrame = new IsoTp_PFrame();
        /// <summary>
        /// Shared buffer of (4095 / 6 + 2) * 8 = (682 + 2) * 8 = 5472 bytes, which is room for 684
        /// full frames. receive_intern appends each raw received frame at the running count, so the
        /// buffer holds the frames with their protocol bytes, not just the payload.
        /// </summary>
        private byte[] receiveBuffer = new byte[(4095 / 6 + 2) * PACKETSIZE];
        /// <summary>
        /// Null until doActivation builds it from BlockSize and StMin. receive_intern sends this
        /// same array every time it has to send flow control while collecting consecutive frames.
        /// </summary>
        private byte[] flowControlFrame;

        #region ComParam_Interface

        /// <summary>
        /// Reads the current field, so after setDeviceCode it returns the new driver.
        /// </summary>
        public override ComDriver Driver { get { return canDriver; } }

		/// <summary>
		/// Baudrate der Schnittstelle
		/// </summary>
        public ComParamDataWrapper<int> Baudrate { get { return isoTp_Baudrate; } }
        /// <summary>
        /// Wenn TRUE, wird High-Speed-Schnittstelle (Pin 6/14) verwendet, ansonsten (Default) Low-Speed-Schnittstelle (Pin 3/11).
        /// </summary>
        public ComParamDataWrapper<bool> PhysicalInterface { get { return isoTp_PhysicalInterface; } }
        /// <summary>
        /// Wenn TRUE, wird Physical Addressing angewendet (1:1-Verbindung), wenn FALSE Functional Addressing (1:n-Anforderung)
        /// </summary>
        public ComParamDataWrapper<bool> PhysicalAddressingMode { get { return isoTp_PhysicalAddressingMode; } }
        /// <summary>
		/// CAN-ID im CAN-Frame beim Senden (11-Bit- bzw 29-Bit-CAN-ID)
		/// </summary>
		public ComParamDataWrapper<uint> PhysicalRequestCANID { get { return isoTp_PhysicalRequestCANID; } }
		/// <summary>
		/// CAN-ID im CAN-Frame beim Empfangen (11-Bit- bzw 29-Bit-CAN-ID)
		/// </summary>
        public ComParamDataWrapper<uint> PhysicalResponseCANID { get { return isoTp_PhysicalResponseCANID; } }
		/// <summary>
		/// Format des CAN-Frames, Default=BASE
		/// </summary>
        public ComParamDataWrapper<CAN_Driver.FrameFormatType> FrameFormat { get { return isoTp_FrameFormat; } }
		/// <summary>
		/// Type of Adressing - NORMAL od. EXTENDED
		/// </summary>
        public ComParamDataWrapper<IsoTp_PFrame.AddressingScheme> AddressingScheme { get { return isoTp_AddressingScheme; } }
        /// <summary>
        /// Diagnose-Adresse für Multiplexing im Falle von Extended Addressing-Scheme
        /// </summary>
        public ComParamDataWrapper<byte> DiagnosticAddress { get { return isoTp_DiagnosticAddress; } }
		/// <summary>
		/// Füllwert für unbenutzte Bytes (wenn FrameFillerByteHandling=true)
		/// </summary>
        public ComParamDataWrapper<byte> FrameFillerByte { get { return isoTp_FrameFillerByte; } }
		/// <summary>
		/// Wenn TRUE, werden unbenutzte Bytes mit dem FrameFillerByte aufgefüllt, ansonsten findet kein Auffüllen statt.
		/// </summary>
        public ComParamDataWrapper<bool> FrameFillerByteHandling { get { return isoTp_FrameFillerByteHandling; } }
        /// <summary>
        /// Blockgröße bei MultipleFrame-Kommunikation
        /// </summary>
        public ComParamDataWrapper<int> BlockSize { get { return isoTp_BlockSize; } }
        /// <summary>
        /// Min TimeOut in ms bei MultipleFrame-Kommunikation
        /// </summary>
        public ComParamDataWrapper<int> StMin { get { return isoTp_StMin; } }
        /// <summary>
        /// Max Anzahl des WAIT FlowControl beim Senden von Frames
        /// </summary>
        public ComParamDataWrapper<int> MaxNumWaitFrames { get { return isoTp_MaxNumWaitFrames; } }

        /// <summary>
        /// Nachricht für Kommunikation Tester Present (SessionInitialisierung)
        /// </summary>
        public ComParamDataWrapper<byte[]> TesterPresentMessage { get { return isoTp_TesterPresentMessage; } }
        /// <summary>
        /// Bei TRUE erwartet man bei einer Tester-Present-Botschaft von der Gegenseite eine Response
        /// </summary>
        public ComParamDataWrapper<bool> TesterPresentRespReq { get { return isoTp_TesterPresentRespReq; } }
        /// <summary>
        /// Die maximale Anzahl der Wiederholungen, falls die Antwort nicht gelesen werden kann (Antwort-Parameter werden geprüft)
        /// </summary>
        public ComParamDataWrapper<int> NumberOfErrorRepetitions { get { return isoTp_NumberOfErrorRepetitions; } }

        /// <summary>
        /// Min Zeit zwischen consecutive Frames [ms]
        /// </summary>
        public ComParamDataWrapper<int> nCs { get { return isoTp_nCs; } }
        /// <summary>
        /// Min Zeit bis zur Antwort auf die Anforderung [ms]
        /// </summary>
        public ComParamDataWrapper<int> nBr { get { return isoTp_nBr; } }
        /// <summary>
        /// FlowControl muss innerhalb von nBs_Timeout erfolgen.
        /// </summary>
        public ComParamDataWrapper<int> nBs_Timeout { get { return isoTp_nBs_Timeout; } }
        /// <summary>
        /// Frames müssen innerhalb nCr_Timeout empfangen sein ([ms])
        /// </summary>
        public ComParamDataWrapper<int> nCr_Timeout { get { return isoTp_nCr_Timeout; } }
        /// <summary>
        /// Vor Senden der Anforderung muss mind. soviele ms auf der CAN-Leitung völlige Ruhe eingehalten werden.
        /// </summary>
        public ComParamDataWrapper<int> RequestTime { get { return isoTp_RequestTime; } }

        /// <summary>
        /// The timeout receive_intern uses for the first frame of a response. Consecutive frames
        /// use nCr_Timeout instead.
        /// </summary>
        public ComParamDataWrapper<int> ResponseTimeout { get { return isoTp_ResponseTimeout; } }

        /// <summary>
        /// The wait in ms before each automatic retry in transmit_intern. Zero or less means the
        /// retry starts right away.
        /// </summary>
        public ComParamDataWrapper<int> ErrorRepetitionDelay { get { return isoTp_ErrorRepetitionDelay; } }
		
		#endregion

		/// <summary>
		/// Erstellt ein IsoTp-Protocol zur Kommunikation mit einem Gerät über CAN-Bus nach ISO15765-2
		/// </summary>
		/// <param name="msgMgr">Message Manager für Logging</param>
		/// <param name="diagLayer">Zugehöriger DiagLayer, der auch die Layer (Gerät, etc) enthält</param>
		/// <param name="deviceCode">Kurzname des angeschlossenen Steuergeräts</param>
		/// <exception cref="ArgumentNullException">Wenn 'diagLayer' NULL</exception>
		/// <exception cref="ODXCommException">Im Falle einem Verbindungsfehler oder wenn z.B. Baudrate, BAUD-Variable im DiagLayer nicht gefunden werden kann</exception>
		public IsoTp_Protocol(AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer, string deviceCode) : base(msgMgr, diagLayer, deviceCode)
        {
			// Gültige Treiberliste
			driverTypes.Add(typeof(CAN_Driver));
			// Runs outside the try block below, so a failed driver lookup or cast is not logged
			// with the "ComParam-Suche" prefix. It reaches the caller directly.
			canDriver = (CAN_Driver)DriverManager.CurrentInstance.getDriver(this.deviceCode, MsgMgr, driverTypes);

            // Each wrapper is created and registered in turn. If one fails, the error is logged
            // and rethrown, and the wrappers after it stay null.
            try
            {
            //  Communication-Parameter einlesen
                addComParamDataWrapper(isoTp_PhysicalInterface = new ComParamDataWrapper<bool>("PhysicalInterface", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 1, 
                                        2, // 1 == Standard (ISO15765-4) == 2 == High Speed
                                        (object)true));
                // Defaults to 500000. Being AtObjectActivation, a new value only reaches the
                // driver in the next doActivation.
                addComParamDataWrapper(isoTp_Baudrate = new ComParamDataWrapper<int>("Baudrate", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this,
                                        (object)500000));

                // Defaults to true and never takes effect while running. doActivation refuses to
                // activate when it is false.
                addComParamDataWrapper(isoTp_PhysicalAddressingMode = new ComParamDataWrapper<bool>("PhysicalAddressingMode", ComParamDataWrapperBase.TakeEffectType.Never, this, 
                                        true));

                // Both default IDs are at most 0x7FF, so standard frames are used unless
                // FrameFormat is EXTENDED. The request ID takes effect immediately because
                // transmit_intern reads it on every send.
                addComParamDataWrapper(isoTp_PhysicalRequestCANID = new ComParamDataWrapper<uint>("PhysicalRequestCANID", ComParamDataWrapperBase.TakeEffectType.Immediately, this, (object)0x7E0));

                // The response ID only becomes the driver's message filter in doActivation.
                addComParamDataWrapper(isoTp_PhysicalResponseCANID = new ComParamDataWrapper<uint>("PhysicalResponseCANID", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, (object)0x7E8));

                addComParamDataWrapper(isoTp_FrameFormat = new ComParamDataWrapper<CAN_Driver.FrameFormatType>("FrameFormat", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 
                                        (object)CAN_Driver.FrameFormatType.BASE));
                addComParamDataWrapper(isoTp_AddressingScheme = new ComParamDataWrapper<IsoTp_PFrame.AddressingScheme>("AddressingScheme", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this,
                                        (object)IsoTp_PFrame.AddressingScheme.NORMAL));
                // A single byte, only relevant when the addressing scheme is EXTENDED, as the
                // inline note says.
                addComParamDataWrapper(isoTp_DiagnosticAddress = new ComParamDataWrapper<byte>("DiagnosticAddress", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this,
                                        (object)0x01));	//	relevant bei ExtendedAddressingScheme
                addComParamDataWrapper(isoTp_FrameFillerByte = new ComParamDataWrapper<byte>("FrameFillerByte", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 
                                        (object)0x55));
                addComParamDataWrapper(isoTp_FrameFillerByteHandling = new ComParamDataWrapper<bool>("FrameFillerByteHandling", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 
                                        1, 0, (object)true));

                // BlockSize and StMin default to 0. They go into the flow-control frame this side
                // sends, and receive_intern also uses BlockSize to decide how often to send that
                // frame.
                addComParamDataWrapper(isoTp_BlockSize = new ComParamDataWrapper<int>("BlockSize", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, (object)0));
                addComParamDataWrapper(isoTp_StMin = new ComParamDataWrapper<int>("StMin", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, (object)0));
                // Upper limit for consecutive WAIT flow-control frames while sending. With 15, the
                // 16th WAIT in a row aborts the attempt.
                addComParamDataWrapper(isoTp_MaxNumWaitFrames = new ComParamDataWrapper<int>("MaxNumWaitFrames", ComParamDataWrapperBase.TakeEffectType.Immediately, this, (object)15));

                // The default is given as text even though the wrapper type is byte[].
                addComParamDataWrapper(isoTp_TesterPresentMessage = new ComParamDataWrapper<byte[]>("TesterPresentMessage", ComParamDataWrapperBase.TakeEffectType.Immediately, this,
                                        (object)"3E80"));

                // Defaults to false, so sendTesterPresentMessage does not wait for a reply unless
                // this is set.
                addComParamDataWrapper(isoTp_TesterPresentRespReq = new ComParamDataWrapper<bool>("TesterPresentRespReq", ComParamDataWrapperBase.TakeEffectType.Immediately, this,
                                        1, 0, (object)false));

                // Zero still means one attempt. transmit_intern loops while sendCounter <=
                // errRepetitions, so a value of N allows up to N + 1 attempts.
                addComParamDataWrapper(isoTp_NumberOfErrorRepetitions = new ComParamDataWrapper<int>("NumberOfErrorRepetitions", ComParamDataWrapperBase.TakeEffectType.Immediately, this, (object)0));

                // N_Cs and N_Br default to 10 ms. They are the least gap before each outgoing
                // consecutive frame and the pause before each read of a consecutive frame.
                addComParamDataWrapper(isoTp_nCs = new ComParamDataWrapper<int>("N_Cs", ComParamDataWrapperBase.TakeEffectType.Immediately, this, (object)10));
                addComParamDataWrapper(isoTp_nBr = new ComParamDataWrapper<int>("N_Br", ComParamDataWrapperBase.TakeEffectType.Immediately, this, (object)10));
                // Both timeouts default to 1000 ms: how long to wait for flow control while
                // sending, and for each consecutive frame while receiving.
                addComParamDataWrapper(isoTp_nBs_Timeout = new ComParamDataWrapper<int>("N_Bs_Timeout", ComParamDataWrapperBase.TakeEffectType.Immediately, this, (object)1000));
                addComParamDataWrapper(isoTp_nCr_Timeout = new ComParamDataWrapper<int>("N_Cr_Timeout", ComParamDataWrapperBase.TakeEffectType.Immediately, this, (object)1000));

                // Zero turns off the quiet time that transmit_intern keeps after the last receive.
                addComParamDataWrapper(isoTp_RequestTime = new ComParamDataWrapper<int>("RequestTime", ComParamDataWrapperBase.TakeEffectType.Immediately, this, (object)0));

                // Defaults to 100 ms for the first frame of a response.
                addComParamDataWrapper(isoTp_ResponseTimeout = new ComParamDataWrapper<int>("ResponseTimeout", ComParamDataWrapperBase.TakeEffectType.Immediately, this, (object)100));

                addComParamDataWrapper(isoTp_ErrorRepetitionDelay = new ComParamDataWrapper<int>("ErrorRepetitionDelay", ComParamDataWrapperBase.TakeEffectType.Immediately, this, (object)50));
            }
            catch (Exception ex)
            {
                log(AsMessageCategory.ERROR, "ComParam-Suche: "+ex.Message);
                // A plain throw keeps the original exception and its stack trace for the caller.
                throw;
            }

            // These base-class parameters only get these values when the parameter database has no
            // entry for them.
            ap_TesterPresentStrictTimeHandling.setWorkValue_ifNotInDB(false);
            ap_TesterPresentMaxErrors.setWorkValue_ifNotInDB(2);
            ap_ReceiveBuffer_AutomClear.setWorkValue_ifNotInDB(true);

            // Has to be set before any pack or eval call, because those work in packets of this
            // size.
            isoTpFrame.packetSize.V = IsoTp_Protocol.PACKETSIZE;

            // Runs only when the exact type is IsoTp_Protocol. A derived class finishes its own
            // constructor first and calls the virtual configureDriver itself, so it never runs on
            // a half-built subclass.
            if (GetType() == typeof(IsoTp_Protocol))    //  Virtuelle Prozedur: gesamte Configuration per Konstruktor des IsoTp_Prot. beenden.
                configureDriver();
		}

        protected override void configureDriver()
        {
            // The base configuration goes first, then the part for this protocol, which is
            // currently empty.
            base.configureDriver();	//	Protocol-Configure
            configureDriver_ThisProtocol();
        }

        private void configureDriver_ThisProtocol()
        {
        }

		/// <summary>
		/// Eröffnet eine ODX-Verbindung via CAN-Bus
		/// </summary>
		/// <exception cref="ODXCommException">Wenn beim Eröffnen ein Fehler aufgetreten ist</exception>
        protected override void doActivation()
        {
            // Checked before the lock and before the driver is touched, so a functional-addressing
            // setup fails without opening the bus.
            if (!isoTp_PhysicalAddressingMode.V)
                throw new ODXCommException(ODXErrorCategory.CONFIG, this, "IsoTp_Protocol", 101, "Aktuell wird nur PhysicalAddressing unterstützt");

            lock (operationLock)
            {
                canDriver.Baudrate = isoTp_Baudrate.V;
                // Extended frames are used if FrameFormat asks for them or if either ID does not
                // fit in 11 bits. For example, a request ID of 0x18DA10F1 is above 0x7FF, so it
                // forces extended frames even with FrameFormat BASE.
                canDriver.ExtendedFrame = (isoTp_FrameFormat.V == CAN_Driver.FrameFormatType.EXTENDED)
                                            || (isoTp_PhysicalRequestCANID.V > 0x7ff) 
                                            || (isoTp_PhysicalResponseCANID.V > 0x7ff);
                canDriver.HighspeedInterface = isoTp_PhysicalInterface.V;

                // The parameter values are copied into the frame helper here. These copies have to
                // come before getFlowControl below, which builds its frame from blockSize and
                // stMin.
                isoTpFrame.addressingScheme.V = isoTp_AddressingScheme.V;
                isoTpFrame.diagnosticAddress.V = isoTp_DiagnosticAddress.V;
                isoTpFrame.frameFillerByte.V = isoTp_FrameFillerByte.V;				
                isoTpFrame.frameFillerByteHandling.V = isoTp_FrameFillerByteHandling.V;

                isoTpFrame.blockSize.V = isoTp_BlockSize.V;
                isoTpFrame.stMin.V = isoTp_StMin.V;

                // Built once per activation, so later changes to BlockSize or StMin only reach the
                // frame sent to the other side after the next activation.
                flowControlFrame = isoTpFrame.getFlowControl();

                // The filter is set after the driver is opened. The 0x1FFFFFFF mask keeps only the
                // 29 identifier bits of the configured response ID for both arguments.
                canDriver.open();

                canDriver.setMsgFilter(isoTp_PhysicalResponseCANID.V & 0x1fffffff, isoTp_PhysicalResponseCANID.V & 0x1fffffff);
            }
        }

		/// <summary>
		/// Schließt die ODX-Verbindung (CAN-Bus)
		/// </summary>
        protected override void afterDeactivation()
        {
            lock (operationLock)
            {
                // Undoes doActivation in reverse order: the filter is removed first, then the
                // driver is closed.
                canDriver.resetMsgFilter();
                canDriver.close();
            }
        }

		/// <summary>
		/// Setzt einen Kurznamen für die Verbindung (muss mit Connector-Shortname übereinstimmen)
		/// </summary>
		/// <param name="deviceCode">Kurzname (Connector-Shortname)</param>
		/// <exception cref="ODXCommException">Wenn beim Setzen ein Fehler aufgetreten ist</exception>
        public override void setDeviceCode(string deviceCode)
        {
			// The new driver is looked up before locking and deactivating, so if the lookup fails
			// the current connection and device code stay as they were.
			CAN_Driver newCD = (CAN_Driver)DriverManager.CurrentInstance.getDriver(deviceCode, MsgMgr, driverTypes);

			lock (operationLock)
            {
                // Deactivating first means the old driver is closed through afterDeactivation
                // before the field points to the new one.
                deactivate();

				canDriver = newCD;
                // Swaps the old device code for the new one inside the logger name. If the old
                // code does not appear in the name, the name stays unchanged.
                MsgMgr.Name = MsgMgr.Name.Replace(this.deviceCode, deviceCode);
				this.deviceCode = deviceCode;

                // The driver is reconfigured for the new device, then reset, all while still
                // holding the lock.
                configureDriver();

                reset();
            }
        }

        protected override ODXTransceiveResult doTransceive(byte[] request, int reqIndex, int reqLength, bool expectResponse, bool noFrame, uint sourceAddress, uint targetAddress, string infoText)
        {
            // Normal requests use the configured repetition count. sendTesterPresentMessage calls
            // transmit_intern directly with 1.
            return transmit_intern(request, reqIndex, reqLength, expectResponse, noFrame, sourceAddress, targetAddress, isoTp_NumberOfErrorRepetitions.V, infoText);
        }

        /// <summary>
        /// Sends one request, retrying if needed, and optionally reads the response. Problems
        /// inside the lock are stored in result.Error instead of being thrown, and on error the
        /// result can still carry SentPDU and a partial ReceivedPDU.
        /// </summary>
        private ODXTransceiveResult transmit_intern(byte[] request, int reqIndex, int reqLength, bool expectResponse, bool noFrame, uint sourceAddress, uint targetAddress, int errRepetitions, string infoText)
        {
            ODXTransceiveResult result = new ODXTransceiveResult(request, reqIndex, reqLength);
            
            // Any real source address switches to raw mode. The address becomes the CAN ID, the
            // bytes go out unframed in a single CAN frame, and the response is read back unframed.
            bool useSourceAddress = (sourceAddress != ADDRESS_NOVALUE);
            bool noFrame2 = (noFrame || useSourceAddress);

			lock (operationLock)
			{
				try
				{
					int cframeCount, packetOffset;
					if (noFrame2)
					{
						// Setting packetOffset to the packet size lets the send code below put the
						// whole unframed request, at most 8 bytes, into a single transmit.
						packetOffset = isoTpFrame.packetSize.V;	//	für Fehlermeldungen
						// A 9-byte request in raw mode is rejected here, before anything is sent.
						if (reqLength > packetOffset)
						{
							result.Error = new ODXCommException(ODXErrorCategory.ARGUMENT, this, "IsoTp_Protocol", 402, "Nachricht ohne Frame ist länger als eine CAN-Botschaft");
							return result;
						}
						result.SentPDU = new byte[reqLength];
						Array.Copy(request, reqIndex, result.SentPDU, 0, reqLength);
						cframeCount = 1;
					}
					else
					{
						byte[] sendBuffer;
						// pack returns an error text (empty or null when it works), the framed
						// PDU, and the number of PDU bytes per CAN frame in packetOffset.
						string s = isoTpFrame.pack(request, reqIndex, reqLength, out sendBuffer, out packetOffset);
						result.SentPDU = sendBuffer;
						if (!string.IsNullOrEmpty(s))
						{
							log(AsMessageCategory.ERROR, "isoTpFrame.pack(): " + s);
							result.Error = new ODXCommException(ODXErrorCategory.CONFIG, this, "IsoTp_Protocol", 401, "Fehler beim Pack", "Fehler", s);
							return result;
						}
						// This frame count drives the rest: the first transmit uses one frame, and
						// whatever is left is sent as consecutive frames.
						cframeCount = ProtocolFrame.GetFrameCount(result.SentPDU.Length, packetOffset);
					}

					int sendCounter = 0;
					bool repeatSend = true;
					// Each pass is one complete attempt. It stops after a success, after a
					// transmit failure, or once sendCounter goes past errRepetitions. With
					// errRepetitions = 1, at most two attempts are made.
					while ((sendCounter <= errRepetitions) && repeatSend)
					{ // Senden ggf. wiederholen
						sendCounter++;
						// Clears what the last attempt left behind, so a retry that succeeds
						// carries neither the old error nor an old partial response.
						result.ReceivedPDU = null; // für AutoRetry-Fall löschen
                        result.Error = null;
						// Only retries wait for ErrorRepetitionDelay and log the retry number. The
						// first attempt starts at once.
						if (sendCounter > 1)
						{
							// Wait_BeforeAutoRetry
							if (isoTp_ErrorRepetitionDelay.V > 0) Thread.Sleep(isoTp_ErrorRepetitionDelay.V);
							// Trace und Log
							string s = "SendReceive-AutoRetry (" + (sendCounter-1) +")";
							log(AsMessageCategory.DIAG_ODX_D_TX, s);
							canDriver.reportTraffic(DateTime.Now, TrafficType.MESSAGE, s);
						}

                        try
                        {
                            //  RequestTime_TimeSlice
                            if (isoTp_RequestTime.V > 0)
                            {
                                // Waits out the rest of the quiet time since the last receive. For
                                // example, with RequestTime 50 and the last receive 20 ms ago, d =
                                // 30 and the thread sleeps 30 ms. If more than 50 ms have passed,
                                // d is not positive and there is no wait.
                                double d = Convert.ToDouble(isoTp_RequestTime.V) - DateTime.Now.Subtract(timeLastReceive).TotalMilliseconds;
                                if (d > 0)
                                    Thread.Sleep(Convert.ToInt32(d));
                            }

                            // Stale frames are cleared out right before sending, so the
                            // flow-control and response reads that follow only see frames from
                            // after this request.
                            canDriver.clear(false);

                            uint canId;
                            bool extended;
                            if (useSourceAddress)
                            { // CAN-ID aus sourceAddress
                                canId = sourceAddress;
                                // From a source address, extended frames are chosen only by size.
                                // Any ID above 0x7FF is sent as extended.
                                extended = (canId > 0x7ff);
                            }
                            else
                            { // CAN-ID aus Protocol.Request-CAN-ID und FrameFormat
                                canId = isoTp_PhysicalRequestCANID.V;
                                extended = (isoTp_FrameFormat.V == CAN_Driver.FrameFormatType.EXTENDED) || (canId > 0x7ff);
                            }

                            // The ID is trimmed to the chosen format: 29 bits for extended, 11
                            // bits for standard. For example, 0x7E0 stays 0x7E0 as a standard ID.
                            uint cid = extended ? (canId & 0x1fffffff) : (canId & 0x7ff);

                            canDriver.NextWriteHasExtendedMsgType = extended; //	Erweiterter MsgType-Header nur dieses einen Telegramms

                            int cframeToSendCount = cframeCount;
                            int bufferOffset = 0;
                            // The first transmit covers at most one packet. A 3-byte request is
                            // sent whole, and a longer PDU only sends its first packetOffset bytes
                            // here.
                            int toCopyCount = Math.Min(result.SentPDU.Length, packetOffset);

                            log(AsMessageCategory.DIAG_ODX_D_TX, "Tx: " + Coder.ByteArrayToHexString(result.SentPDU, bufferOffset, toCopyCount, " ")
                                + " (CAN-ID:" + Coder.ByteArrayToHexString(Coder.UIntToByteArray(cid), "")
                                + ", " + (canDriver.NextWriteHasExtendedMsgType ? "EX" : "ST") + ")");
                            try
                            {
                                // A failed transmit sets repeatSend to false before throwing, so
                                // the catch at the end of the attempt records the error and no
                                // retry follows.
                                canDriver.transmit(cid, result.SentPDU, bufferOffset, toCopyCount, infoText);	// FirstFrame bzw. SingleFrame senden
                            }
                            catch (Exception ex)
                            {
                                repeatSend = false;
                                throw new ODXCommException(ODXErrorCategory.SENDING, this, "IsoTp_Protocol", 410, "Fehler beim Senden des SingleFrame bzw. FirstFrame", "Fehler", ex);
                            }
                            timeLastTransmit = DateTime.Now;

                            // After the first frame, bufferOffset points to the first byte of the
                            // first consecutive frame.
                            cframeToSendCount--;
                            bufferOffset += toCopyCount;

                            // Counts WAIT frames in a row. A CONTINUE sets it back to zero.
                            int waitCounter = 0;
                            while (cframeToSendCount > 0)
                            {	//	Senden von ConsecutiveFrames zyklisch abarbeiten
                                int blockSize, sTmin, toSend;
                                byte[] receiveTelegram;
                                uint rcvCANID;
                                IsoTp_PFrame.FlowStatus flowStatus;
                                // Block-Schleife START
                                //	Auf FlowControl warten
                                try
                                {
                                    // Failures while waiting for flow control leave repeatSend
                                    // true, so unlike transmit errors they can lead to another
                                    // full attempt.
                                    receiveTelegram = canDriver.receive(isoTp_nBs_Timeout.V, "FlowControl", out rcvCANID);
                                }
                                catch (Exception ex)
                                {
                                    throw new ODXCommException(ODXErrorCategory.SENDING, this, "IsoTp_Protocol", 411, "Fehler beim Empfang des FlowControl", "Fehler", ex);
                                }
                                if (receiveTelegram==null)
                                {
                                    throw new ODXCommException(ODXErrorCategory.SENDING, this, "IsoTp_Protocol", 412, "Kein FlowControl empfangen");
                                }
                                log(AsMessageCategory.DIAG_ODX_D_TX, "Rx: " + Coder.ByteArrayToHexString(receiveTelegram, " ")
                                    + " (CAN-ID:" + Coder.ByteArrayToHexString(Coder.UIntToByteArray(rcvCANID), "")
                                    + ", " + (canDriver.LastReadWasExtendedMsgType ? "EX" : "ST") + ")");
                                //	FlowControl auswerten
                                try
                                {
                                    flowStatus = isoTpFrame.evalFlowControl(receiveTelegram, out blockSize, out sTmin);
                                }
                                catch (Exception ex)
                                {
                                    throw new ODXCommException(ODXErrorCategory.SENDING, this, "IsoTp_Protocol", 413, "Fehler bei Auswertung des FlowControl", "Fehler", ex);
                                }
                                // STmin is reduced to a number of milliseconds. 0xF1 to 0xF9 stand
                                // for 100 to 900 µs and become 1 ms, and any other value above
                                // 0x7F becomes 127 ms. For example, 0xF5 gives 1 and 0x90 gives
                                // 127.
                                if (sTmin > 0x7F)	//	STmin: 00h-7Fh ms, F1h-F9h 100-900 µs, reservierte Werte wie 7Fh
                                    sTmin = (sTmin >= 0xF1 && sTmin <= 0xF9) ? 1 : 0x7F;
                                // A WAIT only counts and goes back to wait for the next flow
                                // control. OVERFLOW and any unknown status end the attempt.
                                switch (flowStatus)
                                {
                                    case IsoTp_PFrame.FlowStatus.WAIT:
                                        waitCounter++;
                                        if (waitCounter > isoTp_MaxNumWaitFrames.V) 
                                            throw new ODXCommException(ODXErrorCategory.SENDING, this, "IsoTp_Protocol", 414, "Empfänger meldet zu lange WAIT");
                                        break;
                                    case IsoTp_PFrame.FlowStatus.OVERFLOW: 
                                        throw new ODXCommException(ODXErrorCategory.SENDING, this, "IsoTp_Protocol", 415, "Empfänger meldet OVERFLOW");
                                    default: 
                                        throw new ODXCommException(ODXErrorCategory.SENDING, this, "IsoTp_Protocol", 416, "Unbekannter FlowStatus", "FlowStatus", flowStatus);
                                    case IsoTp_PFrame.FlowStatus.CONTINUE:
                                        waitCounter = 0;
                                        //	NÄCHSTE PAKETE SENDEN   
                                        toSend = ((blockSize > 0) ? Math.Min(blockSize, cframeToSendCount) : cframeToSendCount);
                                        int i = 0;
                                        while (i < toSend)
                                        {
                                            // The last consecutive frame can be shorter than a
                                            // packet. It gets only the bytes still left in
                                            // SentPDU.
                                            toCopyCount = Math.Min(result.SentPDU.Length - bufferOffset, packetOffset);
                                            // The gap before each consecutive frame is the larger
                                            // of N_Cs and the receiver's STmin. For example, with
                                            // N_Cs 10 and STmin 1, it waits 10 ms.
                                            if (Math.Max(isoTp_nCs.V, sTmin) > 0) Thread.Sleep(Math.Max(isoTp_nCs.V, sTmin));
                                            log(AsMessageCategory.DIAG_ODX_D_TX, "Tx: " + Coder.ByteArrayToHexString(result.SentPDU, bufferOffset, toCopyCount, " ")
                                                + " (CAN-ID:" + Coder.ByteArrayToHexString(Coder.UIntToByteArray(cid), "")
                                                + ", " + (canDriver.NextWriteHasExtendedMsgType ? "EX" : "ST") + ")");
                                            try
                                            {
                                                canDriver.transmit(cid, result.SentPDU, bufferOffset, toCopyCount, infoText);	//	ConsecutiveFrame senden
                                            }
                                            catch (Exception ex)
                                            {
                                                repeatSend = false;
                                                throw new ODXCommException(ODXErrorCategory.SENDING, this, "IsoTp_Protocol", 420, "Fehler beim Senden eines ConsecutiveFrame", "Fehler", ex);
                                            }
                                            timeLastTransmit = DateTime.Now;
                                            bufferOffset += toCopyCount;
                                            cframeToSendCount--;
                                            i++;
                                        }
                                        break;
                                }
                                // Block_Schleife ENDE
                            } // ConsecutiveFrame-while ENDE

                            if (expectResponse)
                            { //	Antwort erwartet und noch kein Fehler
                                DateTime dt1 = DateTime.Now;
                                int count;
                                // Any partial data is copied into ReceivedPDU before the error is
                                // thrown, so a failed result still shows what arrived.
                                ODXCommException rcvError = receive_intern(receiveBuffer, infoText, (noFrame2), out count);
                                if (count > 0)
                                {
                                    result.ReceivedPDU = new byte[count];
                                    Array.Copy(receiveBuffer, 0, result.ReceivedPDU, 0, count);
                                }
                                if (rcvError != null)
                                    throw rcvError;
                                // A timeout on the first frame shows up as count 0 with no error.
                                // It is treated as no answer, which allows a retry.
                                if (count == 0)
                                    throw new ODXCommException(ODXErrorCategory.NOANSWER, this, "IsoTp_Protocol", 430, "Nichts empfangen");
                                if (noFrame2)
                                {
                                    // In raw mode there is nothing to unpack, so the message is
                                    // the received bytes.
                                    result.ReceivedMsg = result.ReceivedPDU;
                                }
                                else
                                {
                                    string s;
                                    byte[] tm;
                                    // Takes the frame protocol bytes off the gathered frames. If
                                    // the result is not OK, an error is thrown, which also allows
                                    // a retry.
                                    TelegramCheckResult tpRs = isoTpFrame.unpack(result.ReceivedPDU, 0, result.ReceivedPDU.Length, out tm, false, out s);
                                    result.ReceivedMsg = tm;
                                    if (tpRs == TelegramCheckResult.OK)
                                    {
                                        log(AsMessageCategory.DIAG_ODX_D_TX, "Empfangen (" + result.ReceivedMsg.Length + "): " + Coder.ByteArrayToHexString(result.ReceivedMsg, " ")
                                                + " (" + DateTime.Now.Subtract(dt1).TotalMilliseconds + " ms)");
                                    }
                                    else
                                        throw new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "IsoTp_Protocol", 431, "Ungültige Antwort", "Fehler", s);
                                }
                            }
                            repeatSend = false; // Wurde hier die Control-Transition erreicht, dann hat es geklappt!
                        }
                        catch (Exception ex)
                        {
                            result.Error = ODXCommException.Create(ex, this, "IsoTp_Protocol", 498, "Allgemein");
                            log(AsMessageCategory.ERROR, result.Error.Message);
                        }
                    } // while-Loop - Ende des Sendens incl. der ev. Wiederholungen
                }
                catch (Exception ex)
                {
                    // Catches what happens outside the attempt loop, such as an exception while
                    // packing or copying the raw request.
                    result.Error = ODXCommException.Create(ex, this, "IsoTp_Protocol", 499, "Allgemein");
                    log(AsMessageCategory.ERROR, result.Error.Message);
                }
			} // lock(operationLock) - Senden
            return result;
        } // transmit_intern -  Ende
		
		/// <summary>
		/// Empfängt Protokoll-Botschaften vom CAN-Bus mit Auswertung des Adressings
		/// </summary>
        protected override ODXReceiveResult doReceive(bool noFrame, string infoText)
        {
            // Start time for the duration logged once the message has been unpacked.
            DateTime t0 = DateTime.Now;
            ODXReceiveResult result = new ODXReceiveResult();
			lock (operationLock)
			{
				int receiveCount;
				// Uses the same shared receiveBuffer as transmit_intern, which is why this runs
				// under operationLock.
				result.Error = receive_intern(receiveBuffer, infoText, noFrame, out receiveCount);
				if (receiveCount > 0)
				{
					result.ReceivedPDU = new byte[receiveCount];
					Array.Copy(receiveBuffer, 0, result.ReceivedPDU, 0, receiveCount);
				}
				// On an error the partial ReceivedPDU is still returned along with it.
				if (result.Error != null)
					return result;
                if (receiveCount == 0)
                {
                    result.Error = new ODXCommException(ODXErrorCategory.NOANSWER, this, "IsoTp_Protocol", 530, "Nichts empfangen");
                    return result;
                }
				string s;
				byte[] tm;
				// Unpacks the gathered frames into the message that gets passed on.
				TelegramCheckResult tpRs = isoTpFrame.unpack(result.ReceivedPDU, 0, result.ReceivedPDU.Length, out tm, false, out s);
                result.ReceivedMsg = tm;
				if (tpRs == TelegramCheckResult.OK)
				{ //  Antwort ist OK -> an DIAG_Layer zurückgeben
					log(AsMessageCategory.DIAG_ODX_D_TX, "Empfangen (" + result.ReceivedMsg.Length + "): " + Coder.ByteArrayToHexString(result.ReceivedMsg, " ")
							+ " (" + DateTime.Now.Subtract(t0).TotalMilliseconds + " ms)");
				}
				else
					result.Error = new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "IsoTp_Protocol", 531, "Ungültige Antwort", "Fehler", s);
			} // lock(operationLock)
			return result;
		}
		
		/// <summary>
		/// Reads one response into buffer from index 0 and reports the byte count in count. It
		/// returns an exception object instead of throwing. Its lock is reentrant, so callers that
		/// already hold operationLock don't block themselves here.
		/// </summary>
		private ODXCommException receive_intern(byte[] buffer, string infoText, bool noFrame, out int count)
		{ // Empfangen (1. FrameOnly, 2. ggf. alle ConsecutiveFrames)
            // count is reset first, so a failed call reports 0 bytes and never a leftover value.
            count = 0;
            lock (operationLock)
			{
				try
				{
					// Empfangen des ersten Telegramms (SingleFrame oder FirstFrame)
					int receiveCount;
					uint receiveCANID;
                    try
                    {
                       receiveCount = canDriver.receive(buffer, count, isoTp_ResponseTimeout.V, infoText, out receiveCANID);
                    }
                    catch (Exception ex)
                    {
                        return new ODXCommException(ODXErrorCategory.RECEIVING, this, "IsoTp_Protocol", 601, "EmpfangsFehler", "Fehler", ex);
                    }
					// Returns no error with count 0. Both callers turn that into a NOANSWER error.
					if (receiveCount == 0)
						return null;
					count = count + receiveCount;
					timeLastReceive = DateTime.Now;
					log(AsMessageCategory.DIAG_ODX_D_TX, "Rx: " + Coder.ByteArrayToHexString(buffer, 0, count, " ")
								+ " (CAN-ID:" + Coder.ByteArrayToHexString(Coder.UIntToByteArray(receiveCANID), "")
								+ ", " + (canDriver.LastReadWasExtendedMsgType ? "EX" : "ST") + ")");

					// In raw mode the response is a single frame, read as it is.
					if (noFrame)
						return null;

					int packetOffset, payLoadOffset, payLoadLength;
					bool singleFrameOrFirstFrame;
					try
					{
						// Only the first packet is checked. It reports whether the message is
						// complete in one frame and the total payload length taken from the first
						// frame.
						singleFrameOrFirstFrame = isoTpFrame.evalSingleOrFirstFrame(buffer, 0, Math.Min(isoTpFrame.packetSize.V, count), out packetOffset, out payLoadOffset, out payLoadLength);
					}
					catch (Exception ex)
					{
						return new ODXCommException(ODXErrorCategory.RECEIVING, this, "IsoTp_Protocol", 602, "Empfangene Botschaft ist kein Single- oder FirstFrame", "Fehler", ex);
					}

					// True means a single frame, which is already complete. False means a first
					// frame, so consecutive frames follow.
					if (singleFrameOrFirstFrame)
						return null;

					// FirstFrame empfangen...nun ggf. weitere CFrames empfangen
					int blocksize = isoTpFrame.blockSize.V;		// für FlowControl
					int sentCFrameCounter = 0;					//	Zähler für FlowControl
					// One frame fewer than the total, because the first frame has already been
					// received.
					int frameCount = isoTpFrame.getFrameCount(payLoadLength, true) - 1;
					int expectedSeqNo = isoTpFrame.getFirstSeqNo();
					while (frameCount > 0)
					{
                        // The N_Br pause comes before each flow-control send and each read of a
                        // consecutive frame.
                        if (isoTp_nBr.V > 0) Thread.Sleep(isoTp_nBr.V);
						// For BlockSize 0, flow control goes out once and blocksize becomes -1, so
						// none follow. For a positive value it goes out whenever the count of
						// received frames is a multiple of it. For example, with 4 it is sent at
						// 0, 4, 8 and so on.
						if (blocksize >= 0) // <0 = nur am Anfang einmal FlowControl senden (=CONTINUE), ansonsten alle Blocksize
						{
							if ((blocksize == 0) || (sentCFrameCounter % blocksize == 0))
							{
								// Flow control goes to the request ID, masked to 29 bits.
								uint cid = (uint)isoTp_PhysicalRequestCANID.V & 0x1fffffff;
								log(AsMessageCategory.DIAG_ODX_D_TX, "Tx: " + Coder.ByteArrayToHexString(flowControlFrame, " ")
									+ " (CAN-ID:" + Coder.ByteArrayToHexString(Coder.UIntToByteArray(cid), "")
									+ ", " + (canDriver.NextWriteHasExtendedMsgType ? "EX" : "ST") + ")");
                                try
                                {
                                    canDriver.transmit(cid, flowControlFrame, 0, flowControlFrame.Length, "FlowControl");
                                }
                                catch (Exception ex)
                                {
                                    return new ODXCommException(ODXErrorCategory.SENDING, this, "IsoTp_Protocol", 611, "Fehler beim Senden des FlowControl", "Fehler", ex);
                                }
								timeLastTransmit = DateTime.Now;
								if (blocksize == 0)
									blocksize = -1;
							}
						}
                        try
                        {
                            // Each consecutive frame is added right after the bytes already in the
                            // buffer and has to arrive within N_Cr_Timeout.
                            receiveCount = canDriver.receive(buffer, count, isoTp_nCr_Timeout.V, infoText, out receiveCANID);
                        }
                        catch (Exception ex)
                        {
                            return new ODXCommException(ODXErrorCategory.RECEIVING, this, "IsoTp_Protocol", 621, "EmpfangsFehler", "Fehler", ex);
                        }
						// A missing consecutive frame means the message is incomplete. The error
						// lists how many frames arrived, how many were expected, and the sequence
						// number being waited for.
						if (receiveCount == 0)
						{ // keine Antwort nach erstem Paket mehr -> Fehler!
							return new ODXCommException(
								ODXErrorCategory.INVALIDANSWER, this, "IsoTp_Protocol", 622, "Unvollständige Antwort",
								"CC-Frames erhalten", sentCFrameCounter, "CC-Frames erwartet", frameCount + sentCFrameCounter, "erw. SeqNo", expectedSeqNo);
						}
						count = count + receiveCount;
						timeLastReceive = DateTime.Now;
						log(AsMessageCategory.DIAG_ODX_D_TX, "Rx: " + Coder.ByteArrayToHexString(buffer, count - receiveCount, receiveCount, " ")
								+ " (CAN-ID:" + Coder.ByteArrayToHexString(Coder.UIntToByteArray(receiveCANID), "")
								+ ", " + (canDriver.LastReadWasExtendedMsgType ? "EX" : "ST") + ")");

						try
						{ // ConsecutiveFrame auswerten
							int payLoadOffset1, payLoadLength1;
							// Checks only the frame that just arrived, at offset count -
							// receiveCount, against the expected sequence number.
							isoTpFrame.evalConsecutiveFrame(buffer, count - receiveCount, receiveCount, expectedSeqNo, out payLoadOffset1, out payLoadLength1);
						}
						catch (Exception ex)
						{
							return new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "IsoTp_Protocol", 623, "Ungültiger oder unerwarteter Frame oder ConsecutiveFrame mit falscher SeqNo", "Fehler", ex);
						}
						// noch genau ein Paket empfangen
						sentCFrameCounter++;
						frameCount--;
						// getNextSeqNo moves the expected sequence number forward for the next
						// frame.
						expectedSeqNo = isoTpFrame.getNextSeqNo(expectedSeqNo);
					} // Ende: while-Schleife CFrames
				}
				catch (Exception ex)
				{
					// Anything not caught more specifically is turned into an error result as
					// well, so this method never throws to its callers.
					return ODXCommException.Create(ex, this, "IsoTp_Protocol", 699, "Allgemein");
				}
			} // end of lock
			// Reached after the last expected consecutive frame. count then holds every received
			// byte, protocol bytes included.
			return null;
		}
        // receive_intern - Ende
		
		/// <summary>
		/// Löscht den Empfangspuffer des Adapters und/oder des Computers
		/// </summary>
		/// <param name="bufferOnly">Wenn TRUE, Lösche / Reinitialisiere nur den Treiberseitigen Empfangspuffer, <br />Wenn FALSE, Lösche / Reinitialisiere auch den Empfangspuffer des Geräts (soweit möglich)</param>
        public override void clear(bool bufferOnly=false)
        {
            // Takes the lock so that clearing cannot run in the middle of a transfer, which uses
            // the same driver buffers.
            lock (operationLock)
            {
                canDriver.clear(bufferOnly);
            }
        }

        #region TesterPresent

        /// <summary>
        /// Returning true with workNecessary false reports that there is nothing to set up after
        /// activation.
        /// </summary>
        protected override bool initDiagSession(out bool workNecessary)
        {
			//  IsoTp_Protocol hat definitiv keine Diag-Session-Initialisierung NACH der Endstufe. Insofern geben wir erfolgreich TRUE zurück.
            workNecessary = false;
            return true;
        }

        protected override void sendTesterPresentMessage()
        {
            lock (operationLock)
            {
                // Sends the tester-present message framed, to the default request ID, with one
                // repetition, which means up to two attempts. It waits for a reply only when
                // TesterPresentRespReq is set.
                ODXTransceiveResult r = transmit_intern(isoTp_TesterPresentMessage.V, 0, isoTp_TesterPresentMessage.V.Length, isoTp_TesterPresentRespReq.V,
                    false, ADDRESS_NOVALUE, ADDRESS_NOVALUE, 1, "TesterPresent");
                // transmit_intern does not throw, so its error is rethrown here for the base
                // class's tester-present handling.
                if (r.Error != null)
                    throw r.Error;
                if (isoTp_TesterPresentRespReq.V)
                {
                    // A requested reply that is missing or empty counts as an invalid answer, even
                    // when no transfer error was reported.
                    if (r.ReceivedMsg == null || r.ReceivedMsg.Length == 0)
                    {
                        throw new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "IsoTp_Protocol", 701, "Ungültige Antwort bei \"TestPresentMessage\"");
                    }
                }
            }
        }
		#endregion
	} //	IsoTp_Protocol-Class-Ende
}
