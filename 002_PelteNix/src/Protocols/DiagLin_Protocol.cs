/*
 * Sends and receives diagnostic and plain LIN messages over a K-Line driver set to LIN framing,
 * with an ISO-TP or Infineon transport layer on top. transmit_intern builds the outgoing bytes: a
 * bare PID header, one packed LIN frame, raw bytes, or a transport message split into LIN frames.
 * It sends them and can retry the whole exchange. receive_intern polls the slave by sending header
 * bytes, unpacks each LIN reply and gathers consecutive frames until the transport message is
 * complete. Both methods run under operationLock and share linFrame, tpFrame and the receive
 * buffers. The constructor and ValueChanged handlers keep those frame objects in step with the
 * ComParams.
 */
using System;
using PelteNix.ODXData;
using PelteNix.Drivers;
using PelteNix.Drivers.Utilities;
using PelteNix.Protocols.Frames;
using PelteNix.Tools;

namespace PelteNix.Protocols
{
  public class DiagLin_Protocol : Advanced_Protocol
  {
    /// <summary>
    /// Transport layers that diagLin_TransportProtocol can select. Any other value makes
    /// diagLin_TransportProtocol_ValueChanged throw a CONFIG error.
    /// </summary>
    public enum TP : int
    {
      ISOTP = 1,
      INFINEON = 11,
    }


    /// <summary>
    /// configureTpFrame sets tpFrame.packetSize to PACKETSIZE - 1.
    /// </summary>
    public const int PACKETSIZE = 8;    // ISO-TP/Infineon-TP: PCI (1 Byte) + maximal 7 Byte Daten
    /// <summary>
    /// Caps each transmit call, and the length of a request sent with noFrame.
    /// </summary>
    public const int FRAMESIZE = 10;    // LIN: LinID (1 Byte) + maximal 8 Byte Daten + Checksumme (1 Byte)


    /// <summary>
    /// ComParam wrappers registered in the constructor. Entries created with
    /// TakeEffectType.Immediately have their handlers attached there. The frame-filler pair is
    /// copied into tpFrame only by configureTpFrame.
    /// </summary>
    protected readonly ComParamDataWrapper<int> diagLin_Baudrate;
    protected readonly ComParamDataWrapper<byte> diagLin_FrameFillerByte;
    protected readonly ComParamDataWrapper<bool> diagLin_FrameFillerByteHandling;
    protected readonly ComParamDataWrapper<int> diagLin_NumberOfErrorRepetitions;
    protected readonly ComParamDataWrapper<byte> diagLin_NAD;                           // Node Address 

    // {31F838B0-DA29-4ddc-A921-3AC3F3E61C1F} 15.12.2016
    protected readonly ComParamDataWrapper<int> diagLin_nCs;                            // Timing Parameter (nom value, unit ms)
    /// <summary>
    /// Passed to the base class with a default of 1000, but no shown code reads it.
    /// </summary>
    protected readonly ComParamDataWrapper<int> diagLin_nCr_Timeout;                    // Timing Parameter (max value, unit ms)
    /// <summary>
    /// When above 0, transmit_intern waits until this many ms have passed since timeLastReceive
    /// before it sends.
    /// </summary>
    protected readonly ComParamDataWrapper<int> diagLin_RequestTime;
    /// <summary>
    /// Upper bound in ms for the polling loop in receive_intern. The loop always polls at least
    /// once, even when this is 0.
    /// </summary>
    protected readonly ComParamDataWrapper<int> diagLin_ResponseTimeout;
    /// <summary>
    /// When above 0, receive_intern waits until this many ms have passed since the driver's
    /// TimeLastTransmit before it sends its first header.
    /// </summary>
    protected readonly ComParamDataWrapper<int> diagLin_InterframeSpace;
    /// <summary>
    /// Sleep in ms before every attempt after the first in transmit_intern.
    /// </summary>
    protected readonly ComParamDataWrapper<int> diagLin_ErrorRepetitionDelay;
    /// <summary>
    /// Sleep in ms between header polls in receive_intern after the first poll got no bytes.
    /// </summary>
    protected readonly ComParamDataWrapper<int> diagLin_ResponsePollingInterval;

    /// <summary>
    /// Changing this replaces tpFrame if needed and reconfigures both tpFrame and linFrame.
    /// </summary>
    protected readonly ComParamDataWrapper<TP> diagLin_TransportProtocol;

    // {5B8D9D95-515F-43c2-B65A-81A3B618A3E6} 24.07.2017
    /// <summary>
    /// Bit Rate [Baud] -> msgMgr
    /// </summary>
    public ComParamDataWrapper<int> Baudrate { get { return this.diagLin_Baudrate; } }
    /// <summary>
    /// Füllbyte bei verkürzten ISOTP-Frames -> frameFillerByte
    /// </summary>
    public ComParamDataWrapper<byte> FrameFillerByte { get { return this.diagLin_FrameFillerByte; } }
    /// <summary>
    /// true = Abschneiden bzw. Ergänzen bei ISOTP-Frames erlaubt -> frameFillerByteHandling
    /// </summary>
    public ComParamDataWrapper<bool> FrameFillerByteHandling { get { return this.diagLin_FrameFillerByteHandling; } }
    /// <summary>
    /// Wiederholungen bei Kommunikationsfehler -> errorRepetitions
    /// </summary>
    public ComParamDataWrapper<int> NumberOfErrorRepetitions { get { return this.diagLin_NumberOfErrorRepetitions; } }
    /// <summary>
    /// Node Address des LIN-Slaves -> linFrame
    /// </summary>
    public ComParamDataWrapper<byte> NAD { get { return this.diagLin_NAD; } }
    /// <summary>
    /// Wartezeit nach Senden eines ConsecutiveFrame (msec) -> msgMgr
    /// </summary>
    public ComParamDataWrapper<int> nCs { get { return this.diagLin_nCs; } }
    /// <summary>
    /// maximale Wartezeit auf ConsecutiveFrame-Bestätigung (msec) -> msgMgr
    /// </summary>
    public ComParamDataWrapper<int> nCr_Timeout { get { return this.diagLin_nCr_Timeout; } }
    /// <summary>
    /// zusätzliche Wartezeit nach dem letzten Empfang bis zum nächsten Senden (msec) -> msgMgr
    /// </summary>
    /// <remarks>
    /// 0 = nicht aktiv
    /// </remarks>
    public ComParamDataWrapper<int> RequestTime { get { return this.diagLin_RequestTime; } }
    /// <summary>
    /// maximale Wartezeit auf Antwort vom Slave (msec) -> msgMgr
    /// </summary>
    public ComParamDataWrapper<int> ResponseTimeout { get { return this.diagLin_ResponseTimeout; } }
    /// <summary>
    /// Wartezeit zwischen zwei Telegrammen (msec) -> msgMgr
    /// </summary>
    /// <remarks>
    /// 0 = nicht aktiv
    /// </remarks>
    public ComParamDataWrapper<int> InterframeSpace { get { return this.diagLin_InterframeSpace; } }
    /// <summary>
    /// Wartezeit vor Wiederholung beim Senden (msec) -> msgMgr
    /// </summary>
    public ComParamDataWrapper<int> ErrorRepetitionDelay { get { return this.diagLin_ErrorRepetitionDelay; } }
    /// <summary>
    /// Wartezeit zwischen zwei Abfragen beim Receive-Polling ohne Antwort (msec) -> msgMgr
    /// </summary>
    public ComParamDataWrapper<int> ResponsePollingInterval { get { return this.diagLin_ResponsePollingInterval; } }
    /// <summary>
    /// Transport-Protocol: ISOTP / Infineon -> msgMgr
    /// </summary>
    public ComParamDataWrapper<TP> TransportProtocol { get { return this.diagLin_TransportProtocol; } }

    #region private variables
    /// <summary>
    /// Replaced by setDeviceCode. Every send, receive and clear goes through this driver.
    /// </summary>
    private KLine_Driver kLineDriver;

    /// <summary>
    /// Either an IsoTp_PFrame or an InfineonTp_PFrame, as chosen by diagLin_TransportProtocol. It
    /// packs outgoing messages and checks incoming single, first and consecutive frames.
    /// </summary>
    private TpBaseFrame tpFrame;
    /// <summary>
    /// Set from the ISO-TP frame in configureTpFrame. It is null when the Infineon transport is
    /// active.
    /// </summary>
    private byte[] flowControlFrame;
    /// <summary>
    /// Set only while cyclicService_processNonDiagMsgsDuringDiagnocstic runs. A receive made during
    /// that time uses receiveBuffer_tp_cycleMessage, so it does not overwrite the diagnostic
    /// response being assembled in receiveBuffer_tp.
    /// </summary>
    private bool cycleMessageInProgress;
    /// <summary>
    /// Timeout in ms for each driver receive call, derived from the baud rate by
    /// setReceiveTimeoutFrameCompletion.
    /// </summary>
    private int receiveTimeoutFrameCompletion;

    /// <summary>
    /// Shared for all packing and unpacking. Callers set linID_UnconditionalFrame just before a
    /// plain-LIN pack or unpack and reset it to 0xFF right after. This keeps diagnostic frames
    /// packed and unpacked without a specific ID.
    /// </summary>
    private readonly LIN_PFrame linFrame = new LIN_PFrame();

    /// <summary>
    /// Holds one raw LIN frame. receive_intern writes the PID at index 0, and the driver writes the
    /// reply from index 1.
    /// </summary>
    private byte[] receiveBuffer_lin = new byte[128];
    /// <summary>
    /// The transport message is assembled here by appending the payload of each unpacked LIN frame
    /// at offset count.
    /// </summary>
    private byte[] receiveBuffer_tp = new byte[5120];
    /// <summary>
    /// Output of tpFrame.pack. Its bytes are then split into LIN frames in ret.SentPDU.
    /// </summary>
    private byte[] sendBuffer = new byte[5120];
    /// <summary>
    /// Smaller receive target used only while cycleMessageInProgress is true.
    /// </summary>
    private byte[] receiveBuffer_tp_cycleMessage = new byte[10];
    #endregion private variables

    #region public members
    /// <summary>
    /// Exposes the current K-Line driver. It can change after setDeviceCode.
    /// </summary>
    public override Drivers.ComDriver Driver { get { return this.kLineDriver; } }
    #endregion public members

    #region constructor
    /// <summary>
    /// Gets a K-Line driver for the device code, then registers the ComParams with their defaults.
    /// It calls the transport handler once by hand so that tpFrame exists before any ValueChanged
    /// event fires. A ComParam setup error is logged and rethrown.
    /// </summary>
    public DiagLin_Protocol(AS.Logging.AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer, string deviceCode)
      : base(msgMgr, diagLayer, deviceCode)
    {
      // The driver type must be added before getDriver, which receives driverTypes.
      driverTypes.Add(typeof(KLine_Driver));
      this.kLineDriver = (KLine_Driver)DriverManager.CurrentInstance.getDriver(this.deviceCode, MsgMgr, driverTypes);

      try
      {
        this.addComParamDataWrapper(this.diagLin_Baudrate = new ComParamDataWrapper<Int32>("Baudrate", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 9600));
        this.diagLin_Baudrate.ValueChanged += new EventHandler(diagLin_Baudrate_ValueChanged);
        this.addComParamDataWrapper(this.diagLin_FrameFillerByte = new ComParamDataWrapper<Byte>("FrameFillerByte", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 0xFF));
        this.addComParamDataWrapper(this.diagLin_FrameFillerByteHandling = new ComParamDataWrapper<Boolean>("FrameFillerByteHandling", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 1, 0, true));
        this.addComParamDataWrapper(this.diagLin_NumberOfErrorRepetitions = new ComParamDataWrapper<Int32>("NumberOfErrorRepetitions", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 2));
        this.addComParamDataWrapper(this.diagLin_NAD = new ComParamDataWrapper<Byte>("NAD", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 1));
        this.diagLin_NAD.ValueChanged += new EventHandler(diagLin_NAD_ValueChanged);

        // {31F838B0-DA29-4ddc-A921-3AC3F3E61C1F} 15.12.2016 STARTS HERE
        this.addComParamDataWrapper(this.diagLin_nCs = new ComParamDataWrapper<Int32>("N_Cs", ComParamDataWrapperBase.TakeEffectType.Immediately, this, FRAMESIZE));
        this.addComParamDataWrapper(this.diagLin_nCr_Timeout = new ComParamDataWrapper<Int32>("N_Cr_Timeout", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 1000));
        this.addComParamDataWrapper(this.diagLin_RequestTime = new ComParamDataWrapper<Int32>("RequestTime", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 0));
        this.addComParamDataWrapper(this.diagLin_ResponseTimeout = new ComParamDataWrapper<Int32>("ResponseTimeout", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 100));
        this.addComParamDataWrapper(this.diagLin_InterframeSpace = new ComParamDataWrapper<Int32>("InterFrameSpace", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 20));
        this.addComParamDataWrapper(this.diagLin_ErrorRepetitionDelay = new ComParamDataWrapper<Int32>("ErrorRepetitionDelay", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 50));
        this.addComParamDataWrapper(this.diagLin_ResponsePollingInterval = new ComParamDataWrapper<Int32>("ResponsePollingInterval", ComParamDataWrapperBase.TakeEffectType.Immediately, this, 30));

        this.addComParamDataWrapper(this.diagLin_TransportProtocol = new ComParamDataWrapper<TP>("TransportProtocol", ComParamDataWrapperBase.TakeEffectType.Immediately, this, TP.ISOTP));
        this.diagLin_TransportProtocol.ValueChanged += new EventHandler(diagLin_TransportProtocol_ValueChanged);
        // ValueChanged fires only on a later change, so this direct call creates the initial
        // tpFrame and configures it and linFrame.
        this.diagLin_TransportProtocol_ValueChanged(this.diagLin_TransportProtocol, EventArgs.Empty);
      }
      catch (Exception ex)
      {
        // Logs the message and rethrows the original exception, so construction fails.
        this.log(AS.Logging.AsMessageCategory.RECEIVED_DETAIL, "ComParam-Suche: " + ex.Message);
        throw;
      }


      // These two base-class defaults are applied only when the database holds no value for them.
      this.ap_TesterPresentHandling.setWorkValue_ifNotInDB(false);    // DiagTesterPresentSendType_4 = 'false'
      this.ap_ReceiveBuffer_AutomClear.setWorkValue_ifNotInDB(true);

      //{ Falls diese Klasse die effektive Klasse ist
      if (typeof(DiagLin_Protocol) == this.GetType())
      {
        // configureDriver is virtual, so calling it here from a derived type would run before that
        // type's constructor body. It is therefore only called here when this class is the runtime
        // type.
        this.configureDriver();
      }
    }
    #endregion constructor

    #region private protocol-specific event handler
    /// <summary>
    /// Runs the base driver setup first, then the LIN-specific settings. setDeviceCode calls this
    /// again after swapping drivers.
    /// </summary>
    protected override void configureDriver()
    {
      base.configureDriver();
      this.configureDriver_ThisProtocol();
    }

    /// <summary>
    /// Applies receive assistance and bus timing to the current kLineDriver. It has to be repeated
    /// whenever the driver object changes.
    /// </summary>
    private void configureDriver_ThisProtocol()
    {
      // Ist der Driver auch in der Lage, eine feste TelegrammLänge zu empfangen
      if (this.kLineDriver.TelReceiveAssistant_Needed.V)
      {
        FixLengthTelegramReceiveAssistant x = new FixLengthTelegramReceiveAssistant();
        // 9 is one byte less than FRAMESIZE. The driver delivers only the bytes after the header
        // byte, which receive_intern stores at index 0 itself.
        x.TelLength = 8 + 1;
        this.kLineDriver.setTelReceiveAssistant(x, false);
      }

      // Arbiter idle time is set to 0, so the driver is given no idle gap for the bus arbiter.
      this.kLineDriver.BusArbiter_IdleTime.V = 0;
    }

    /// <summary>
    /// Runs under operationLock so that a frame swap cannot happen in the middle of a transmit or
    /// receive. An existing frame of the right type is kept rather than replaced.
    /// </summary>
    private void diagLin_TransportProtocol_ValueChanged(object sender, EventArgs e)
    {
      lock (this.operationLock)
      {
        switch (this.diagLin_TransportProtocol.V)
        {
          case TP.ISOTP:
            if (!(tpFrame is IsoTp_PFrame))
            {
              this.tpFrame = new IsoTp_PFrame();
            }
            break;
          case TP.INFINEON:
            if (!(tpFrame is InfineonTp_PFrame))
            {
              this.tpFrame = new InfineonTp_PFrame();
            }
            break;
          default:
            throw new ODXCommException(ODXErrorCategory.CONFIG, this, "DiagLin_Protocol", 101, "unbekanntes TransportProtocol angegeben",
                "TransportProtocol", this.diagLin_TransportProtocol.V);
        }
        // linFrame is configured after tpFrame because its checksum flag depends on the type of
        // tpFrame.
        this.configureTpFrame();
        this.configureLinFrame();
      }
    }

    /// <summary>
    /// Copies the filler ComParams into an ISO-TP frame, sets blockSize and stMin to 0 and caches
    /// its flow-control frame. For an Infineon frame it only clears flowControlFrame. Both types
    /// get packetSize 7, which is PACKETSIZE - 1.
    /// </summary>
    private void configureTpFrame()
    {
      if (this.tpFrame is IsoTp_PFrame)
      {
        ((IsoTp_PFrame)this.tpFrame).frameFillerByte.V = diagLin_FrameFillerByte.V;
        ((IsoTp_PFrame)this.tpFrame).frameFillerByteHandling.V = diagLin_FrameFillerByteHandling.V;
        ((IsoTp_PFrame)this.tpFrame).blockSize.V = 0;
        ((IsoTp_PFrame)this.tpFrame).stMin.V = 0;
        this.flowControlFrame = ((IsoTp_PFrame)this.tpFrame).getFlowControl();
      }
      else
      {
        this.flowControlFrame = null;
      }
      this.tpFrame.packetSize.V = PACKETSIZE - 1;
    }

    /// <summary>
    /// Locked like the transport handler, so a NAD change cannot alter linFrame in the middle of an
    /// exchange.
    /// </summary>
    private void diagLin_NAD_ValueChanged(object sender, System.EventArgs e)
    {
      lock (this.operationLock)
      {
        this.configureLinFrame();
      }
    }

    /// <summary>
    /// Sets the node address and turns on the Infineon checksum only when tpFrame is an
    /// InfineonTp_PFrame.
    /// </summary>
    private void configureLinFrame()
    {
      this.linFrame.nad.V = this.diagLin_NAD.V;
      this.linFrame.infineonCheckSum.V = (this.tpFrame is InfineonTp_PFrame);
    }

    /// <summary>
    /// Pushes the new rate straight to the driver, without taking operationLock, and recomputes the
    /// per-frame receive timeout.
    /// </summary>
    private void diagLin_Baudrate_ValueChanged(object sender, System.EventArgs e)
    {
      this.kLineDriver.Baudrate = this.diagLin_Baudrate.V;
      this.setReceiveTimeoutFrameCompletion();
    }

    /// <summary>
    /// Gives the time in ms for 10 bits at the current baud rate, rounded up, which matches one
    /// byte with the 8N1 framing set in doActivation. At 9600 baud, 10000 / 9600 = 1.04, which
    /// rounds up to 2 ms. At 19200 baud the result is 1 ms. A baud rate of 0 would give an infinite
    /// double, which Convert.ToInt32 cannot convert.
    /// </summary>
    private void setReceiveTimeoutFrameCompletion()
    {
      this.receiveTimeoutFrameCompletion = Convert.ToInt32(Math.Ceiling(10000.0 / Convert.ToDouble(this.diagLin_Baudrate.V)));
    }
    #endregion private event handler

    /// <summary>
    /// Sets up the serial line for LIN (8 data bits, no parity, 1 stop bit) and reapplies the frame
    /// settings. This is needed because the filler ComParams only take effect at activation. The
    /// driver is opened last, after everything is configured.
    /// </summary>
    protected override void doActivation()
    {
      lock (this.operationLock)
      {
        this.kLineDriver.Baudrate = this.diagLin_Baudrate.V;
        this.kLineDriver.DataBits = 8;
        this.kLineDriver.FrameType = KLine_Driver.FrameTypes.LIN;
        this.kLineDriver.Parity = 'N';
        this.kLineDriver.StopBits = 1;

        this.configureTpFrame();
        this.configureLinFrame();
        this.setReceiveTimeoutFrameCompletion();

        this.kLineDriver.open();
      }
    }

    /// <summary>
    /// Closes the driver under the lock so that no exchange is still using it.
    /// </summary>
    protected override void afterDeactivation()
    {
      lock (this.operationLock)
      {
        this.kLineDriver.close();
      }
    }

    /// <summary>
    /// The new driver is fetched before the lock is taken. The old one is then deactivated and
    /// replaced. The device code inside MsgMgr.Name is rewritten by plain text replacement. Finally
    /// the new driver is configured and the protocol is reset.
    /// </summary>
    public override void setDeviceCode(string deviceCode)
    {
      KLine_Driver driver = (KLine_Driver)DriverManager.CurrentInstance.getDriver(deviceCode, MsgMgr, this.driverTypes);
      lock (this.operationLock)
      {
        this.deactivate();
        this.kLineDriver = driver;
        this.MsgMgr.Name = this.MsgMgr.Name.Replace(this.deviceCode, deviceCode);
        this.deviceCode = deviceCode;
        this.configureDriver();
        this.reset();
      }
    }

    /// <summary>
    /// Uses NumberOfErrorRepetitions as the retry count for each request.
    /// </summary>
    protected override ODXTransceiveResult doTransceive(byte[] request, int reqIndex, int reqLength, bool expectResponse, bool noFrame, uint sourceAddress, uint targetAddress, string infoText)
    {
      return this.transmit_intern(request, reqIndex, reqLength, expectResponse, noFrame, sourceAddress, targetAddress, this.diagLin_NumberOfErrorRepetitions.V, infoText);
    }

    /// <summary>
    /// Builds ret.SentPDU in one of four forms. Then it loops up to errRepetitions + 1 times; each
    /// attempt sends the frames and, if asked, receives and unpacks the reply. Send failures set
    /// retry to false, so only failures in the receive and unpack stage are retried. All errors end
    /// up in ret.Error rather than being thrown to the caller.
    /// </summary>
    private ODXTransceiveResult transmit_intern(byte[] request, int reqIndex, int reqLength, bool expectResponse, bool noFrame, uint sourceAddress, uint targetAddress, int errRepetitions, string infoText)
    {
      ODXTransceiveResult ret = new ODXTransceiveResult(request, reqIndex, reqLength);
      // A source address other than ADDRESS_NOVALUE is treated as the LIN ID of a plain,
      // non-diagnostic frame.
      bool nonDiagPDU = (sourceAddress != ADDRESS_NOVALUE);
      bool diag = false;

      lock (this.operationLock)
      {
        try
        {
          int packCount;
          bool retry;
          int errCount;

          #region erzeuge SentPDU
          // A zero-length plain request becomes just the PID. packCount is 0, so nothing is sent
          // in the send stage, and receive_intern sends the header for this ID itself when a
          // response is expected.
          if (nonDiagPDU && reqLength == 0)
          {
            byte pid = LIN_PFrame.GetLinPID(Convert.ToByte(sourceAddress));
            ret.SentPDU = new byte[] { pid };
            packCount = 0;
          }
          else if (nonDiagPDU)
          {
            // A plain LIN frame carries at most 8 data bytes, so longer requests are rejected
            // before any packing.
            if (reqLength > 8)
            {
              ret.Error = new ODXCommException(ODXErrorCategory.ARGUMENT, this, "DiagLin_Protocol", 403, "NonDiagnosticPDU ist länger als eine LIN-Botschaft");
              return ret;
            }
            this.linFrame.linID_UnconditionalFrame.V = Convert.ToByte(sourceAddress);
            int linChecksum;
            byte[] linPDU;
            string err = this.linFrame.pack(request, reqIndex, reqLength, out linPDU, out linChecksum);
            // The ID is reset right after packing, so the next diagnostic pack uses linFrame's own
            // addressing again.
            this.linFrame.linID_UnconditionalFrame.V = 0xFF;
            if (!String.IsNullOrEmpty(err))
            {
              this.log(AS.Logging.AsMessageCategory.RECEIVED_DETAIL, "linFrame.pack(): " + err);
              ret.Error = new ODXCommException(ODXErrorCategory.CONFIG, this, "DiagLin_Protocol", 404, "Fehler beim Pack", "Fehler", err);
              return ret;
            }
            ret.SentPDU = linPDU;
            packCount = 1;
          }
          else if (noFrame)
          {
            // Raw requests are sent as a single transmit, so they may not exceed FRAMESIZE (10)
            // bytes.
            if (reqLength > FRAMESIZE)
            {
              ret.Error = new ODXCommException(ODXErrorCategory.ARGUMENT, this, "DiagLin_Protocol", 402, "Nachricht ohne Frame ist länger als eine LIN-Botschaft");
              return ret;
            }
            ret.SentPDU = new byte[reqLength];
            Array.Copy(request, reqIndex, ret.SentPDU, 0, reqLength);
            packCount = 1;
          }
          else
          {
            // Marks a transport-layer request, so cyclic messages are injected between frames and
            // before the receive.
            diag = true;

            int p2, p3;
            string msg = this.tpFrame.pack(request, reqIndex, reqLength, this.sendBuffer, 0, out p2, out p3);
            if (!String.IsNullOrEmpty(msg))
            {
              this.log(AS.Logging.AsMessageCategory.RECEIVED_DETAIL, "isoTpFrame.pack(): " + msg);
              ret.Error = new ODXCommException(ODXErrorCategory.CONFIG, this, "DiagLin_Protocol", 401, "Fehler beim Pack", "Fehler", msg);
              return ret;
            }
            // p2 is the number of transport bytes written to sendBuffer, and p3 is the transport
            // bytes per LIN frame.
            packCount = ProtocolFrame.GetFrameCount(p2, p3);

            int frameSize_Data = FRAMESIZE;                                 // inkl. LIN-Kopf (1 Byte)
            // Each LIN frame adds FRAMESIZE - p3 bytes of overhead. For example, with p2 = 20, p3
            // = 8 and three frames, the array is 20 + 3 × 2 = 26 bytes.
            int requiredLength = p2 + packCount * (frameSize_Data - p3);    // SingleFrame: +1; FirstFrame: +2; ConsecutiveFrame: +1
            ret.SentPDU = new byte[requiredLength];
            int pos = 0;
            int from = 0;
            int chunkLength;
            int dataLength;
            int linChecksum;
            for (int i = 0; i < packCount; i++)
            {
              // Splits sendBuffer into p3-sized chunks, with a shorter last one. With p2 = 20 and
              // p3 = 8 the chunks are 8, 8 and 4. dataLength advances pos by the packed LIN
              // frame's actual size.
              chunkLength = Math.Min(p3, p2 - from);                        // kopierte Daten = nicht mehr als PACKETSIZE (1 * 7Byte)
              this.linFrame.pack(this.sendBuffer, from, chunkLength, ret.SentPDU, pos, out dataLength, out linChecksum);
              from += chunkLength;
              pos += dataLength;
            }
          }
          #endregion erzeuge SentPDU

          errCount = 0;
          retry = true;

          // With the default of 2 repetitions, there are at most 3 attempts. ReceivedPDU and Error
          // are cleared at the start of each attempt, so only the last attempt's outcome is
          // returned.
          while (errCount <= errRepetitions && retry)
          {
            errCount++;
            ret.ReceivedPDU = null;
            ret.Error = null;

            #region AutoRetry bei Fehler
            if (errCount > 1)
            {
              #region AutoRetry-Delay
              if (this.diagLin_ErrorRepetitionDelay.V > 0)
              {
                System.Threading.Thread.Sleep(this.diagLin_ErrorRepetitionDelay.V);
              }
              #endregion AutoRetry-Delay
              #region Ausgabe in Log
              string water = String.Concat("SendReceive-AutoRetry (", errCount - 1, ")");
              this.log(AS.Logging.AsMessageCategory.DETAIL, water);
              this.kLineDriver.reportTraffic(DateTime.Now, Drivers.TrafficType.MESSAGE, water, null);
              #endregion Ausgabe in Log
            }
            #endregion AutoRetry bei Fehler

            try
            {
              #region Request Time
              // timeLastReceive is updated by receive_intern, so this spaces a new request after
              // the previous reply.
              if (this.diagLin_RequestTime.V > 0)
              {
                double requestTime = Convert.ToDouble(this.diagLin_RequestTime.V);
                double waitTimeRemain = requestTime - DateTime.Now.Subtract(this.timeLastReceive).TotalMilliseconds;
                if (waitTimeRemain > 0)
                {
                  System.Threading.Thread.Sleep(Convert.ToInt32(waitTimeRemain));
                }
              }
              #endregion Request Time

              #region Senden
              int rem = packCount;          // verbleibende Anzahl Frames
              int start = 0;
              // The first frame is sent on its own, after the driver buffer is cleared. Any frames
              // left over are sent in the loop below, each FRAMESIZE bytes except a shorter last
              // one.
              int length = Math.Min(ret.SentPDU.Length, FRAMESIZE);

              if (rem > 0)
              {
                this.kLineDriver.clear(false);
                this.log(AS.Logging.AsMessageCategory.DETAIL, "Tx: " + Coder.ByteArrayToHexString(ret.SentPDU, start, length, " "));
                try
                {
                  // lastPack_LinID holds the LIN ID from linFrame's most recent pack call.
                  this.kLineDriver.transmit(linFrame.lastPack_LinID.V, ret.SentPDU, start, length, infoText);
                }
                catch (Exception ex)
                {
                  retry = false;
                  throw new ODXCommException(ODXErrorCategory.SENDING, this, "DiagLin_Protocol", 410, "Fehler beim Senden des SingleFrame bzw. FirstFrame", "Fehler", ex);
                }
                this.timeLastTransmit = DateTime.Now;
                rem--;
                start += length;
              }

              // The inner loop sends every remaining frame in one pass, so the outer loop runs
              // only once.
              while (rem > 0)
              {
                int blockLen = rem;
                for (int zz = 0; zz < blockLen; zz++)
                {
                  #region HACK: 03.11.2017: Inject cycle messages between long multi-frame transmission like SecurityAccess-Seed-Key or TransferData
                  if (diag)
                  {
                    this.cycleMessageInProgress = true;
                    // This may send cyclic non-diagnostic messages on the same thread while
                    // operationLock is held. C# locks are reentrant, so those nested calls do not
                    // block.
                    this.cyclicService_processNonDiagMsgsDuringDiagnocstic();
                    this.cycleMessageInProgress = false;
                  }
                  #endregion HACK

                  length = Math.Min(ret.SentPDU.Length - start, FRAMESIZE);
                  // nCs, when above 0, is a pause in ms before each consecutive frame.
                  if (this.diagLin_nCs.V > 0)
                  {
                    System.Threading.Thread.Sleep(this.diagLin_nCs.V);
                  }
                  this.log(AS.Logging.AsMessageCategory.DETAIL, "Tx: " + Coder.ByteArrayToHexString(ret.SentPDU, start, length, " "));
                  try
                  {
                    this.kLineDriver.transmit(linFrame.lastPack_LinID.V, ret.SentPDU, start, length, infoText);
                  }
                  catch (Exception ex)
                  {
                    retry = false;
                    throw new ODXCommException(ODXErrorCategory.SENDING, this, "DiagLin_Protocol", 420, "Fehler beim Senden eines ConsecutiveFrame", "Fehler", ex);
                  }
                  this.timeLastTransmit = DateTime.Now;
                  start += length;
                  rem--;
                }
              }
              #endregion Senden

              if (expectResponse)
              {
                #region HACK: 03.11.2017: Inject cycle messages between long multi-frame transmission like SecurityAccess-Seed-Key or TransferData
                if (diag)
                {
                  this.cycleMessageInProgress = true;
                  this.cyclicService_processNonDiagMsgsDuringDiagnocstic();
                  this.cycleMessageInProgress = false;
                }
                #endregion HACK

                #region Empfangen
                DateTime tStart2 = DateTime.Now;
                int receivedBytes2;
                // This is checked after the flag has been reset, so here it selects
                // receiveBuffer_tp. It selects the small buffer only inside a nested call made
                // while the flag is still true.
                byte[] ecuResponsePduBuffer = cycleMessageInProgress ? this.receiveBuffer_tp_cycleMessage : this.receiveBuffer_tp;
                ODXCommException err2 = this.receive_intern(ecuResponsePduBuffer, infoText, noFrame,
                    nonDiagPDU ? Convert.ToByte(sourceAddress) : (byte)0xFF, out receivedBytes2);
                // The received bytes are copied even if an error follows, so the caller can see a
                // partial reply.
                if (receivedBytes2 > 0)
                {
                  ret.ReceivedPDU = new byte[receivedBytes2];
                  Array.Copy(ecuResponsePduBuffer, 0, ret.ReceivedPDU, 0, receivedBytes2);
                }

                if (err2 != null)
                {
                  throw err2;
                }
                else if (receivedBytes2 == 0)
                {
                  throw new ODXCommException(ODXErrorCategory.NOANSWER, this, "DiagLin_Protocol", 430, "Nichts empfangen");
                }
                else if (noFrame || nonDiagPDU)
                {
                  ret.ReceivedMsg = ret.ReceivedPDU;
                }
                else
                {
                  string error;
                  byte[] rxData;
                  // rxData is stored even when the check fails, so an invalid answer still carries
                  // its decoded bytes.
                  TelegramCheckResult chk2 = this.tpFrame.unpack(ret.ReceivedPDU, 0, ret.ReceivedPDU.Length, out rxData, false, out error);
                  ret.ReceivedMsg = rxData;
                  if (chk2 != TelegramCheckResult.OK)
                  {
                    throw new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "DiagLin_Protocol", 431, "Ungültige Antwort", "Fehler", error);
                  }
                  else
                  {
                    this.log(AS.Logging.AsMessageCategory.DETAIL, "Empfangen (" + ret.ReceivedMsg.Length + "): " +
                        Coder.ByteArrayToHexString(ret.ReceivedMsg, " ") + " (" +
                        DateTime.Now.Subtract(tStart2).TotalMilliseconds + " ms)");
                  }
                }
                #endregion Empfangen

              }

              // Reached only when send and receive both succeeded, which ends the retry loop.
              retry = false;         // success = true
            }
            catch (Exception ex)
            {
              // Wraps any per-attempt failure as code 498. The loop goes on only if retry is still
              // true.
              ret.Error = ODXCommException.Create(ex, this, "DiagLin_Protocol", 498, "Allgemein");
              this.log(AS.Logging.AsMessageCategory.RECEIVED_DETAIL, ret.Error.Message);
            }
          }
        }
        catch (Exception ex)
        {
          // Catches failures outside the attempt loop and wraps them as code 499.
          ret.Error = ODXCommException.Create(ex, this, "DiagLin_Protocol", 499, "Allgemein");
          this.log(AS.Logging.AsMessageCategory.RECEIVED_DETAIL, ret.Error.Message);
        }
      }

      return ret;
    }

    /// <summary>
    /// Receives without sending a request. It always uses the diagnostic header and
    /// receiveBuffer_tp, with the same rules as the receive stage of transmit_intern. Count 0 with
    /// no error becomes NOANSWER, noFrame returns the raw bytes, and otherwise tpFrame unpacks
    /// them.
    /// </summary>
    protected override ODXReceiveResult doReceive(bool noFrame, string infoText)
    {
      DateTime t1 = DateTime.Now;
      ODXReceiveResult result = new ODXReceiveResult();
      int pdu_Count;
      string err;
      byte[] data;

      lock (this.operationLock)
      {
        result.Error = this.receive_intern(this.receiveBuffer_tp, infoText, noFrame, 0xFF, out pdu_Count);
        if (pdu_Count > 0)
        {
          result.ReceivedPDU = new byte[pdu_Count];
          Array.Copy(this.receiveBuffer_tp, 0, result.ReceivedPDU, 0, pdu_Count);
        }

        if (result.Error != null)
        {
          return result;
        }
        else if (pdu_Count == 0)
        {
          result.Error = new ODXCommException(ODXErrorCategory.NOANSWER, this, "DiagLin_Protocol", 530, "Nichts empfangen");
          return result;
        }
        else if (noFrame)
        {
          result.ReceivedMsg = result.ReceivedPDU;
          return result;
        }
        else
        {
          TelegramCheckResult rxtel = this.tpFrame.unpack(result.ReceivedPDU, 0, result.ReceivedPDU.Length, out data, false, out err);
          result.ReceivedMsg = data;
          if (rxtel == TelegramCheckResult.OK)
          {
            this.log(AS.Logging.AsMessageCategory.DETAIL, "Empfangen (" + result.ReceivedMsg.Length + "): " +
                Coder.ByteArrayToHexString(result.ReceivedMsg, " ") + " (" +
                DateTime.Now.Subtract(t1).TotalMilliseconds + " ms)");
            return result;
          }
          else
          {
            result.Error = new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "DiagLin_Protocol", 531, "Ungültige Antwort", "Fehler", err);
            return result;
          }
        }
      }
    }

    /// <summary>
    /// Polls the slave by sending a header byte and reading one LIN frame into receiveBuffer_lin.
    /// It unpacks the payload into buffer from offset count. For diagnostic reads, it then keeps
    /// polling until every consecutive frame has arrived. It returns null on success, or on silence
    /// with count still 0. Otherwise it returns the error instead of throwing it.
    /// </summary>
    private ODXCommException receive_intern(byte[] buffer, string infoText, bool noFrame, byte unconditionalLinID, out int count)
    {
      count = 0;

      lock (this.operationLock)
      {
        try
        {
          int availCount;
          int startIdx;
          uint resCode;
          // Cyclic messages are injected only for diagnostic multi-frame receives, not for plain
          // LIN or raw reads.
          bool diag = unconditionalLinID == 0xFF && !noFrame;
          int rxCheck;
          string error;

          #region erster Rx-Frame
          #region InterframeSpace
          if (this.diagLin_InterframeSpace.V > 0)
          {
            double interframeSpace = Convert.ToDouble(this.diagLin_InterframeSpace.V);
            double waitTimeRemain = interframeSpace - DateTime.Now.Subtract(kLineDriver.TimeLastTransmit).TotalMilliseconds;
            if (waitTimeRemain > 0)
            {
              System.Threading.Thread.Sleep(Convert.ToInt32(waitTimeRemain));
            }
          }
          #endregion InterframeSpace

          #region Header senden
          byte masterLinID;
          byte slaveLinPID;

          // A plain read derives the header PID from the given ID. Diagnostic reads use a fixed ID
          // and PID pair.
          if (unconditionalLinID != 0xFF)
          {
            masterLinID = unconditionalLinID;
            slaveLinPID = LIN_PFrame.GetLinPID(masterLinID);
          }
          else
          {
            masterLinID = 61;       // frei gewählt
            slaveLinPID = 125;
          }
          #endregion Header senden

          DateTime receivePollingStartTime = DateTime.Now;
          int receivePollingCount = 0;

          try
          {
            // Each poll sends the header, then waits up to receiveTimeoutFrameCompletion ms for a
            // reply. Polls repeat until bytes arrive or ResponseTimeout ms have passed since the
            // first poll. With the defaults of 100 ms and a 30 ms interval, that allows a few
            // polls.
            do
            {
              #region AutoRetry-Delay
              if (receivePollingCount > 0)
              {
                if (this.diagLin_ResponsePollingInterval.V > 0)
                {
                  System.Threading.Thread.Sleep(this.diagLin_ResponsePollingInterval.V);
                }
                string water = String.Concat("Receive-Polling (", receivePollingCount, ")");
                this.log(AS.Logging.AsMessageCategory.DETAIL, water);
                this.kLineDriver.reportTraffic(DateTime.Now, Drivers.TrafficType.MESSAGE, water, null);
              }
              #endregion AutoRetry-Delay



              // The PID is kept at index 0, so receiveBuffer_lin[0..startIdx) holds the whole
              // frame that linFrame.unpack expects.
              this.receiveBuffer_lin[0] = slaveLinPID;
              this.kLineDriver.transmit(masterLinID, this.receiveBuffer_lin, 0, 1, infoText);
              this.timeLastTransmit = DateTime.Now;

              int receiveTimeout = this.receiveTimeoutFrameCompletion;
              startIdx = 1;
              receivePollingCount++;
              availCount = kLineDriver.receive(this.receiveBuffer_lin, startIdx, receiveTimeout, infoText, out resCode);
              if (availCount != 0)
              {
                break;
              }
            } while (DateTime.Now.Subtract(receivePollingStartTime).TotalMilliseconds < this.diagLin_ResponseTimeout.V);

            // startIdx now marks the end of the frame: the header byte plus the bytes received.
            startIdx += availCount;
          }
          catch (Exception ex)
          {
            return new ODXCommException(ODXErrorCategory.RECEIVING, this, "DiagLin_Protocol", 601, "EmpfangsFehler", "Fehler", ex);
          }

          if (availCount == 0)
          {
            // Silence is not reported as an error here. Callers turn count 0 into NOANSWER.
            return null;
          }
          else
          {
            timeLastReceive = DateTime.Now;

            #region noFrame: data bytes are all complete LIN frames
            if (noFrame)
            {
              // In raw mode, the header byte and the reply are copied unchanged and nothing is
              // unpacked.
              Array.Copy(this.receiveBuffer_lin, 0, buffer, count, startIdx);
              count += startIdx;
              return null;
            }
            #endregion noFrame: data bytes are all complete LIN frames

            #region unpack LIN Frame
            // Unpacking is checked against the plain frame's ID when one was given, and the ID is
            // then reset to 0xFF.
            this.linFrame.linID_UnconditionalFrame.V = unconditionalLinID;
            TelegramCheckResult chk = this.linFrame.unpack(this.receiveBuffer_lin, 0, startIdx, buffer, count, out rxCheck, false, out error);
            this.linFrame.linID_UnconditionalFrame.V = 0xFF;
            if (chk == TelegramCheckResult.OK)
            {
              this.log(AS.Logging.AsMessageCategory.DETAIL, "Rx: " + Coder.ByteArrayToHexString(this.receiveBuffer_lin, 0, startIdx, " "));
              count += rxCheck;
            }
            else
            {
              return new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "DiagLin_Protocol", 603, "Ungültige Antwort", "Fehler", error);
            }
            #endregion unpack LIN Frame

            // A plain LIN read ends after its single frame.
            if (unconditionalLinID != 0xFF)       // specific sending / receiving service => no ISOTP check
            {
              return null;
            }
          }
          #endregion erster Empfangsframe

          #region prüfe ISOTP-Header
          int pdu_MaxLen, receivedBytes, count2;
          try
          {
            // Only the first packetSize bytes are checked. A true result means a complete single
            // frame. Otherwise count2 carries what getFrameCount needs to count the remaining
            // frames.
            if (this.tpFrame.evalSingleOrFirstFrame(buffer, 0, Math.Min(this.tpFrame.packetSize.V, count),
                out pdu_MaxLen, out receivedBytes, out count2))
            {
              return null;                        // single frame
            }
          }
          catch (Exception ex)
          {
            return new ODXCommException(ODXErrorCategory.RECEIVING, this, "DiagLin_Protocol", 602, "Empfangene Botschaft ist kein Single- oder FirstFrame", "Fehler", ex);
          }
          #endregion prüfe ISOTP-Header

          #region ggf. restliche Frames empfangen
          int rcvdCount = 0;                                                           // already received CC frames
          // The first frame is already in buffer, so it is subtracted from the total.
          int cc_TotalCount = this.tpFrame.getFrameCount(count2, true) - 1;            // all expected CC frames
          int receivedSeqNo = this.tpFrame.getFirstSeqNo();

          while (cc_TotalCount > 0)
          {
            #region HACK: 03.11.2017: Inject cycle messages between long multi-frame transmission like SecurityAccess-Seed-Key or TransferData
            if (diag)
            {
              this.cycleMessageInProgress = true;
              this.cyclicService_processNonDiagMsgsDuringDiagnocstic();
              this.cycleMessageInProgress = false;
            }
            #endregion HACK

            try
            {
              #region Header senden, nächsten Frame empfangen
              this.receiveBuffer_lin[0] = slaveLinPID;
              this.kLineDriver.transmit(masterLinID, this.receiveBuffer_lin, 0, 1, infoText);

              int receiveTimeout = this.receiveTimeoutFrameCompletion;
              startIdx = 1;
              availCount = kLineDriver.receive(this.receiveBuffer_lin, startIdx, receiveTimeout, infoText, out resCode);
              startIdx += availCount;
            }
            catch (Exception ex)
            {
              return new ODXCommException(ODXErrorCategory.RECEIVING, this, "DiagLin_Protocol", 621, "EmpfangsFehler", "Fehler", ex);
            }
            #endregion Header senden, nächsten Frame empfangen

            // Once the first frame has arrived, a missing consecutive frame is an error. The error
            // reports how many frames came, how many were expected and the next expected sequence
            // number.
            if (availCount == 0)
            {
              return new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "DiagLin_Protocol", 622, "Unvollständige Antwort", "CC-Frames erhalten", rcvdCount, "CC-Frames erwartet", cc_TotalCount + rcvdCount, "erw. SeqNo", receivedSeqNo);
            }

            timeLastReceive = DateTime.Now;

            if (this.linFrame.unpack(this.receiveBuffer_lin, 0, startIdx, buffer, count, out rxCheck, false, out error) == TelegramCheckResult.OK)
            {
              this.log(AS.Logging.AsMessageCategory.DETAIL, "Rx: " + Coder.ByteArrayToHexString(this.receiveBuffer_lin, 0, startIdx, " "));
              count += rxCheck;
            }
            else
            {
              return new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "DiagLin_Protocol", 603, "Ungültige Antwort", "Fehler", error);
            }

            #region prüfe CC-Frame und SeqNo
            try
            {
              int startIndex, lenData;
              // Checks only the bytes just appended, at count - rxCheck, against the expected
              // sequence number. A wrong frame type or sequence number makes this throw.
              this.tpFrame.evalConsecutiveFrame(buffer, count - rxCheck, rxCheck, receivedSeqNo, out startIndex, out lenData);
            }
            catch (Exception ex)
            {
              return new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "DiagLin_Protocol", 623, "Ungültiger oder unerwarteter Frame oder ConsecutiveFrame mit falscher SeqNo", "Fehler", ex);
            }
            #endregion prüfe CC-Frame und SeqNo

            rcvdCount++;
            cc_TotalCount--;
            // The sequence number advances only after a frame has passed the check.
            receivedSeqNo = this.tpFrame.getNextSeqNo(receivedSeqNo);
          }
          #endregion ggf. restliche Frames empfangen
        }
        catch (Exception ex)
        {
          // Unexpected exceptions are wrapped as code 699. buffer keeps whatever frames were
          // appended before the failure.
          return ODXCommException.Create(ex, this, "DiagLin_Protocol", 699, "Allgemein");
        }
      }
      return null;
    }

    /// <summary>
    /// Forwards to the driver under operationLock, so it cannot clear buffers in the middle of an
    /// exchange.
    /// </summary>
    public override void clear(bool bufferOnly = false)
    {
      lock (this.operationLock)
      {
        this.kLineDriver.clear(bufferOnly);
      }
    }

    /// <summary>
    /// No session setup is needed for LIN: it reports success and that no work is necessary.
    /// </summary>
    protected override bool initDiagSession(out bool workNecessary)
    {
      workNecessary = false;
      return true;
    }

    /// <summary>
    /// Sends nothing. The constructor defaults tester-present handling to false.
    /// </summary>
    protected override void sendTesterPresentMessage()
    {
    }

  }


}
