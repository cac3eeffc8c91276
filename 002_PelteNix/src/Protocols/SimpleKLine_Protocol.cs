using System;
using PelteNix.Drivers;
using PelteNix.Drivers.Utilities;
using PelteNix.ODXData;
using PelteNix.Protocols.Frames;
using PelteNix.Tools;

namespace PelteNix.Protocols
{
  /// <summary>
  /// Protokoll mit der einfachsten KLine Ausprägung
  /// </summary>
  /// <remarks>
  /// <p>Die Klasse wird häufig auch als <code>Template</code> für andere Protokolle mit <code>KLine</code>-Frames eingesetzt</p>
  /// </remarks>
  public class SimpleKLine_Protocol : KLineBase_Protocol
  {
    #region ComParams

    /// <summary>
    /// Bildet den ComParam SKLP_NoHeader.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<bool> sklp_NoHeader;

    /// <summary>
    /// Bildet den ComParam SKLP_NoChecksum.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<bool> sklp_NoChecksum;

    /// <summary>
    /// Bildet den ComParam SKLP_AddressFormat.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<SimpleKLine_PFrame.AddressFormat> sklp_AddressFormat;

    /// <summary>
    /// Bildet den ComParam SKLP_HeaderLengthType.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<SimpleKLine_PFrame.HeaderLengthType> sklp_HeaderLengthType;

    /// <summary>
    /// Bildet den ComParam SKLP_ChecksumType.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<SimpleKLine_PFrame.ChecksumType> sklp_ChecksumType;

    /// <summary>
    /// Bildet den ComParam SKLP_ChecksumBase.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<byte> sklp_ChecksumBase;

    /// <summary>
    /// Bildet den ComParam SKLP_RequestMinLength.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<int> sklp_RequestMinLength;

    /// <summary>
    /// Bildet den ComParam SKLP_RequestMaxLength.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<int> sklp_RequestMaxLength;

    /// <summary>
    /// Bildet den ComParam SKLP_RequestFillerByte.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<byte> sklp_RequestFillerByte;

    /// <summary>
    /// shouldIgnoreFillerBytes
    /// </summary>
    /// <remarks>true, wenn ComParam <c>SKLP_ResponseMinLength.V</c> größer 0 ist</remarks>
    public override bool InterpreterShouldIgnoreFillerBytes
    {
      get { return sklp_ResponseMinLength.V > 0; }
    }

    /// <summary>
    /// Bildet den ComParam SKLP_ResponseMinLength.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<int> sklp_ResponseMinLength;

    /// <summary>
    /// Bildet den ComParam SKLP_ResponseMaxLength.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<int> sklp_ResponseMaxLength;

    /// <summary>
    /// Bildet den ComParam SKLP_InitDiagSessionRequest.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<byte[]> sklp_InitDiagSessionRequest;

    /// <summary>
    /// Bildet den ComParam SKLP_InitDiagSessionAddCheckFrames.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<bool> sklp_InitDiagSessionAddCheckFrames;

    /// <summary>
    /// Bildet den ComParam SKLP_InitDiagSessionResponse.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<byte[]> sklp_InitDiagSessionResponse;

    /// <summary>
    /// Bildet den ComParam SKLP_InitDiagSessionResponseMask.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<byte[]> sklp_InitDiagSessionResponseMask;

    /// <summary>
    /// Bildet den ComParam SKLP_EndDiagSessionRequest.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<byte[]> sklp_EndDiagSessionRequest;

    /// <summary>
    /// Bildet den ComParam SKLP_EndDiagSessionAddCheckFrames.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<bool> sklp_EndDiagSessionAddCheckFrames;

    /// <summary>
    /// Bildet den ComParam SKLP_EndDiagSessionResponse.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<byte[]> sklp_EndDiagSessionResponse;

    /// <summary>
    /// Bildet den ComParam SKLP_EndDiagSessionResponseMask.V nach 
    /// </summary>
    protected readonly ComParamDataWrapper<byte[]> sklp_EndDiagSessionResponseMask;

    /// <summary>
    /// Zugriff auf den ComParam SKLP_NoHeader
    /// </summary>
    public ComParamDataWrapper<bool> NoHeader
    {
      get { return sklp_NoHeader; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_NoChecksum
    /// </summary>
    public ComParamDataWrapper<bool> NoChecksum
    {
      get { return sklp_NoChecksum; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_AddressFormat
    /// </summary>
    public ComParamDataWrapper<SimpleKLine_PFrame.AddressFormat> AddressFormat
    {
      get { return sklp_AddressFormat; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_HeaderLengthType
    /// </summary>
    public ComParamDataWrapper<SimpleKLine_PFrame.HeaderLengthType> HeaderLengthType
    {
      get { return sklp_HeaderLengthType; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_ChecksumType
    /// </summary>
    public ComParamDataWrapper<SimpleKLine_PFrame.ChecksumType> ChecksumType
    {
      get { return sklp_ChecksumType; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_ChecksumBase
    /// </summary>
    public ComParamDataWrapper<byte> ChecksumBase
    {
      get { return sklp_ChecksumBase; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_RequestMinLength
    /// </summary>
    public ComParamDataWrapper<int> RequestMinLength
    {
      get { return sklp_RequestMinLength; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_RequestMaxLength
    /// </summary>
    public ComParamDataWrapper<int> RequestMaxLength
    {
      get { return sklp_RequestMaxLength; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_RequestFillerByte
    /// </summary>
    public ComParamDataWrapper<byte> RequestFillerByte
    {
      get { return sklp_RequestFillerByte; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_ResponseMinLength
    /// </summary>
    public ComParamDataWrapper<int> ResponseMinLength
    {
      get { return sklp_ResponseMinLength; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_ResponseMaxLength
    /// </summary>
    public ComParamDataWrapper<int> ResponseMaxLength
    {
      get { return sklp_ResponseMaxLength; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_InitDiagSessionRequest
    /// </summary>
    public ComParamDataWrapper<byte[]> InitDiagSessionRequest
    {
      get { return sklp_InitDiagSessionRequest; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_InitDiagSessionAddCheckFrames
    /// </summary>
    public ComParamDataWrapper<bool> InitDiagSessionAddCheckFrames
    {
      get { return sklp_InitDiagSessionAddCheckFrames; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_InitDiagSessionResponse
    /// </summary>
    public ComParamDataWrapper<byte[]> InitDiagSessionResponse
    {
      get { return sklp_InitDiagSessionResponse; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_InitDiagSessionResponseMask
    /// </summary>
    public ComParamDataWrapper<byte[]> InitDiagSessionResponseMask
    {
      get { return sklp_InitDiagSessionResponseMask; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_EndDiagSessionRequest
    /// </summary>
    public ComParamDataWrapper<byte[]> EndDiagSessionRequest
    {
      get { return sklp_EndDiagSessionRequest; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_EndDiagSessionAddCheckFrames
    /// </summary>
    public ComParamDataWrapper<bool> EndDiagSessionAddCheckFrames
    {
      get { return sklp_EndDiagSessionAddCheckFrames; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_EndDiagSessionResponse
    /// </summary>
    public ComParamDataWrapper<byte[]> EndDiagSessionResponse
    {
      get { return sklp_EndDiagSessionResponse; }
    }

    /// <summary>
    /// Zugriff auf den ComParam SKLP_EndDiagSessionResponseMask
    /// </summary>
    public ComParamDataWrapper<byte[]> EndDiagSessionResponseMask
    {
      get { return sklp_EndDiagSessionResponseMask; }
    }

    #endregion ComParams

    /// <summary>
    /// Der von diesem Protokoll genutzte PFrame
    /// </summary>
    protected SimpleKLine_PFrame simpleKLineFrame = new SimpleKLine_PFrame();

    /// <summary>
    /// TelegramReceiveAssistant welcher je nach Einstellung in konfigureDriver() an KLineDriver.setTelReceiveAssistant() übergeben wird.
    /// </summary>
    private SimpleLengthTelegramReceiveAssistant telRcvAssistant;
    /// <summary>
    /// Verknüpfung zu der vom TelegramReceiveAssistant aktuell genutzten LengthInfo
    /// </summary>
    private SimpleLengthTelegramReceiveAssistant.LengthInfo telRcvAssiLengthInfo;

    /// <summary>
    /// Initialisierung des Protokolls, alles was zu diesem Zeitplunkt bereits möglich ist
    /// </summary>
    /// <param name="msgMgr">Der AsMessageManager zu der AS.ODX_Comm-Instanz für diesen AddOn</param>
    /// <param name="diagLayer">Der zu nutzende DiagnosticLayer</param>
    /// <param name="deviceCode">Der für dieses Protokoll zu nutzende DeviceCode</param>
    public SimpleKLine_Protocol(AS.Logging.AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer, string deviceCode) : base(msgMgr, diagLayer, deviceCode)
    {
      pFrame = simpleKLineFrame;

      #region ComParams

      try
      {
        #region Telegramm und Framing

        addComParamDataWrapper(
          sklp_NoHeader = new ComParamDataWrapper<bool>(
            "NoHeader", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, 1, 0,
            false));
        // true == kein Header wird erwartet

        addComParamDataWrapper(
          sklp_NoChecksum = new ComParamDataWrapper<bool>(
            "NoChecksum", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, 1, 0,
            false));
        // true == keine Prüfsumme wird erwartet

        addComParamDataWrapper(
          sklp_AddressFormat = new ComParamDataWrapper<SimpleKLine_PFrame.AddressFormat>(
            "AddressFormat", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this,
            SimpleKLine_PFrame.AddressFormat.TARGET_SOURCE));
        // Adressformat im Telegrammkopf

        addComParamDataWrapper(
          sklp_HeaderLengthType = new ComParamDataWrapper<SimpleKLine_PFrame.HeaderLengthType>(
            "HeaderLengthType", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this,
            SimpleKLine_PFrame.HeaderLengthType.ONE_BYTE));

        addComParamDataWrapper(
          sklp_ChecksumType = new ComParamDataWrapper<SimpleKLine_PFrame.ChecksumType>(
            "ChecksumType", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this,
            SimpleKLine_PFrame.ChecksumType.XOR));

        addComParamDataWrapper(
          sklp_ChecksumBase = new ComParamDataWrapper<byte>(
            "ChecksumBase", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, 0xaa));

        addComParamDataWrapper(
          sklp_RequestMinLength = new ComParamDataWrapper<int>(
            "RequestMinLength", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, 0));

        addComParamDataWrapper(
          sklp_RequestMaxLength = new ComParamDataWrapper<int>(
            "RequestMaxLength", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, 0));

        addComParamDataWrapper(
          sklp_RequestFillerByte = new ComParamDataWrapper<byte>(
            "RequestFillerByte", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, 0xff));

        addComParamDataWrapper(
          sklp_ResponseMinLength = new ComParamDataWrapper<int>(
            "ResponseMinLength", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, 0));

        addComParamDataWrapper(
          sklp_ResponseMaxLength = new ComParamDataWrapper<int>(
            "ResponseMaxLength", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, 0));
        #endregion Telegramm und Framing

        #region implicite Diagnosesitzungsbegin bzw. -ende

        // mit KLine-Protokollen definiert sich eine elektrische Reservierung dadurch,
        // dass auf ein 5-Baud-Wort geantwortet wird
        // Mit den folgenden Parametern können Telegramme vorgegeben werden,
        // mit welchen die Diagnosesitzung beginnt bzw. endet (Länge 0 == kein Telegramm).

        addComParamDataWrapper(
          sklp_InitDiagSessionRequest = new ComParamDataWrapper<byte[]>(
            "InitDiagSessionRequest", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, new Byte[0]));

        addComParamDataWrapper(
          sklp_InitDiagSessionAddCheckFrames = new ComParamDataWrapper<bool>(
            "InitDiagSessionAddCheckFrames", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, true));


        addComParamDataWrapper(
          sklp_InitDiagSessionResponse = new ComParamDataWrapper<byte[]>(
            "InitDiagSessionResponse", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, new Byte[0]));

        addComParamDataWrapper(
          sklp_InitDiagSessionResponseMask = new ComParamDataWrapper<byte[]>(
            "InitDiagSessionResponseMask", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, new Byte[0]));

        addComParamDataWrapper(
          sklp_EndDiagSessionRequest = new ComParamDataWrapper<byte[]>(
            "EndDiagSessionRequest", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, new Byte[0]));

        addComParamDataWrapper(
          sklp_EndDiagSessionAddCheckFrames = new ComParamDataWrapper<bool>(
            "EndDiagSessionAddCheckFrames", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, true));

        addComParamDataWrapper(
          sklp_EndDiagSessionResponse = new ComParamDataWrapper<byte[]>(
            "EndDiagSessionResponse", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, new Byte[0]));

        addComParamDataWrapper(
          sklp_EndDiagSessionResponseMask = new ComParamDataWrapper<byte[]>(
            "EndDiagSessionResponseMask", ComParamDataWrapperBase.TakeEffectType.Immediately,
            this, new Byte[0]));
        #endregion

      }
      catch (Exception ex)
      {
        log(AS.Logging.AsMessageCategory.ERROR, "ComParam-Suche: " + ex.Message);
        throw;
      }

      #endregion ComParams

      #region ComParam-Frame-Verknüpfung

      // Verknüpfungen herstellen zwischen PFrame-Eigenschaften und den entsprechenden ComParam-Daten
      simpleKLineFrame.incommingTargetAddressFilter.connectWrapper(klbp_IncommingTargetAddressFilter);
      simpleKLineFrame.incommingSourceAddressFilter.connectWrapper(klbp_IncommingSourceAddressFilter);
      simpleKLineFrame.noHeader.connectWrapper(sklp_NoHeader);
      simpleKLineFrame.noChecksum.connectWrapper(sklp_NoChecksum);
      simpleKLineFrame.addressFormat.connectWrapper(sklp_AddressFormat);
      simpleKLineFrame.headerLengthType.connectWrapper(sklp_HeaderLengthType);
      simpleKLineFrame.checksumType.connectWrapper(sklp_ChecksumType);
      simpleKLineFrame.checksumBase.connectWrapper(sklp_ChecksumBase);
      simpleKLineFrame.requestMinLength.connectWrapper(sklp_RequestMinLength);
      simpleKLineFrame.requestMaxLength.connectWrapper(sklp_RequestMinLength);  // SKLP_RequestMaxLength nicht ausgewertet
      simpleKLineFrame.requestFillerByte.connectWrapper(sklp_RequestFillerByte);
      simpleKLineFrame.responseMinLength.connectWrapper(sklp_ResponseMinLength);
      simpleKLineFrame.responseMaxLength.connectWrapper(sklp_ResponseMaxLength);
      #endregion ComParam-Frame-Verknüpfung

      if (GetType() == typeof(SimpleKLine_Protocol)) configureDriver();
    }

    /// <summary>
    /// Wendet alle im Konstruktor nicht aktiven Konfigurationen auf den Treiber an
    /// </summary>
    protected override void configureDriver()
    {
      base.configureDriver();

      configureDriver_ThisProtocol();
    }

    /// <summary>
    /// Aktiviert, sofern zutreffend, die TelegramReceiveAssistant-Optimierung im Treiber gemäß den aktuellen ComParam-Daten
    /// </summary>
    private void configureDriver_ThisProtocol()
    {
      if (kLineDriver.TelReceiveAssistant_Needed.V)
      {
        telRcvAssistant = new SimpleLengthTelegramReceiveAssistant();
        kLineDriver.setTelReceiveAssistant(telRcvAssistant, false);

        // LengthInfo für TelReceiveAssistant (falls andwendbar)
        telRcvAssiLengthInfo = simpleKLineFrame.generateSimpleLengthTelRcvAssLengthInfo();
        if (telRcvAssiLengthInfo != null) telRcvAssistant.addLengthInfo(telRcvAssiLengthInfo);

        log(AS.Logging.AsMessageCategory.TRACE_UTILITY, "TelegramReceiveAssistant-LengthInfo geändert: " + telRcvAssiLengthInfo);

        sklp_NoHeader.ValueChanged += sklp_ComParamTelRcvAssi_ValueChanged;
        sklp_AddressFormat.ValueChanged += sklp_ComParamTelRcvAssi_ValueChanged;
        sklp_HeaderLengthType.ValueChanged += sklp_ComParamTelRcvAssi_ValueChanged;
        sklp_ResponseMinLength.ValueChanged += sklp_ComParamTelRcvAssi_ValueChanged;
        sklp_ResponseMaxLength.ValueChanged += sklp_ComParamTelRcvAssi_ValueChanged;
        sklp_NoChecksum.ValueChanged += sklp_ComParamTelRcvAssi_ValueChanged;
        sklp_ChecksumType.ValueChanged += sklp_ComParamTelRcvAssi_ValueChanged;
      }
    }

    /// <summary>
    /// wird aufgerufen, wenn sich ein für den TelReceiveAssistant relevanter ComParam geändert hat
    /// </summary>
    /// <param name="sender">ComParamDataWrapper der sich geändert hat</param>
    /// <param name="e">nicht verwendet</param>
    private void sklp_ComParamTelRcvAssi_ValueChanged(object sender, EventArgs e)
    {
      if (telRcvAssistant != null)
      {
        if (telRcvAssiLengthInfo != null) telRcvAssistant.removeLengthInfo(telRcvAssiLengthInfo);

        telRcvAssiLengthInfo = simpleKLineFrame.generateSimpleLengthTelRcvAssLengthInfo();
        if (telRcvAssiLengthInfo != null) telRcvAssistant.addLengthInfo(telRcvAssiLengthInfo);

        log(AS.Logging.AsMessageCategory.TRACE_UTILITY, "TelegramReceiveAssistant-LengthInfo geändert: " + telRcvAssiLengthInfo);
      }
    }

    /// <summary>
    /// Physische Aktivierung der Verbindung
    /// </summary>
    protected override void doActivation()
    {
      // damit am PFrame alles passt, vorher die Source- und TargetAddressen setzen
      simpleKLineFrame.sourceAddress.V = klbp_SourceAddress.V;
      simpleKLineFrame.targetAddress.V = klbp_TargetAddress.V;

      base.doActivation();
    }

    /// <summary>
    /// Diagnaoseanfrage und davon evtl. abhängige Antwort senden
    /// </summary>
    protected override ODXTransceiveResult doTransceive(Byte[] request, int reqIndex, int reqLength, Boolean expectResponse, Boolean noFrame, UInt32 sourceAddress, UInt32 targetAddress, String infoText)
    {
      var rcvRes = new ODXTransceiveResult(request, reqIndex, reqLength);

      var overlayAddressesUsed = (sourceAddress != ADDRESS_NOVALUE) || (targetAddress != ADDRESS_NOVALUE);

      lock (operationLock)
      {
        try
        {
          // wenn noFrame gesetzt ist  oder eine Overlay-Source- bzw. Target-Adresse verwendet werden soll,
          // dann ist es für einen TelegramReceiveAssitant schwierig eine Länge zu erkennen,
          // so dass deaktivieren
          bool telRassiLengthInfoActStored = false;
          if ((noFrame || overlayAddressesUsed) && expectResponse && (telRcvAssiLengthInfo != null))
          {
            telRassiLengthInfoActStored = telRcvAssiLengthInfo.active;
            telRcvAssiLengthInfo.active = false;
          }

          // bei Overlay-Source- bzw. Target-Adresse werden diese Adressen für dieses Telegramm
          // im PFrame gesetzt, sonst die Adressen aus den ComParams
          byte originalSourceAddress = simpleKLineFrame.sourceAddress.V;
          byte originalTargetAddress = simpleKLineFrame.targetAddress.V;
          if (overlayAddressesUsed)
          {
            simpleKLineFrame.sourceAddress.V = sourceAddress != ADDRESS_NOVALUE ? Convert.ToByte(sourceAddress) : klbp_SourceAddress.V;
            simpleKLineFrame.targetAddress.V = targetAddress != ADDRESS_NOVALUE ? Convert.ToByte(targetAddress) : klbp_TargetAddress.V;
          }
          else
          {

            simpleKLineFrame.sourceAddress.V = klbp_SourceAddress.V;
            simpleKLineFrame.targetAddress.V = klbp_TargetAddress.V;
          }

          Byte[] sentPDU = null;
          Byte[] receivedPDU = null;
          Byte[] receivedMsg = null;

          try
          {
            klbp_transceive(
              rcvRes.SentMsg,
              expectResponse,
              (noFrame || overlayAddressesUsed),
              infoText,
              out sentPDU,
              out receivedPDU,
              out receivedMsg);
          }
          catch (Exception ex)
          {
            rcvRes.Error = ODXCommException.Create(ex, this, "SimpleKLine_Protocol", 402, "SendReceive");
          }

          rcvRes.SentPDU = sentPDU;
          rcvRes.ReceivedPDU = receivedPDU;
          rcvRes.ReceivedMsg = receivedMsg;

          // ggf. Adressenzustand und LengthInfo wieder herstellen
          if (overlayAddressesUsed)
          {
            simpleKLineFrame.sourceAddress.V = originalSourceAddress;
            simpleKLineFrame.targetAddress.V = originalTargetAddress;
          }
          if (telRassiLengthInfoActStored)
            telRcvAssiLengthInfo.active = true;

        }
        catch (Exception ex)
        {
          rcvRes.Error = ODXCommException.Create(ex, this, "SimpleKLine_Protocol", 499, "Allgemein");
        }
      }

      return rcvRes;
    }

    /// <summary>
    /// Diagnosenachrichten empfangen
    /// </summary>
    protected override ODXReceiveResult doReceive(Boolean noFrame, String infoText)
    {
      var receiveBegin = DateTime.Now;
      var rcvRes = new ODXReceiveResult();

      lock (operationLock)
      {
        try
        {
          // normalerweise wird die TelegramReceiveAssistant-LengthInfo verwendet,
          // sofern Sie als aktiv definiert ist.
          // Bei noFrame aber wird die LengthInfo deaktiviert.
          bool telRassiLengthInfoActStored = false;
          if (noFrame && (telRcvAssiLengthInfo != null))
          {
            telRassiLengthInfoActStored = telRcvAssiLengthInfo.active;
            telRcvAssiLengthInfo.active = false;
          }

          // Adressen im PFrame auf die aktuellen ComParam-Werte setzen
          simpleKLineFrame.sourceAddress.V = klbp_SourceAddress.V;
          simpleKLineFrame.targetAddress.V = klbp_TargetAddress.V;

          Byte[] receivedPDU = null;
          Byte[] receivedMsg = null;
          try
          {
            klbp_receive(
              noFrame,
              infoText,
              receiveBegin,
              out receivedPDU,
              out receivedMsg);
          }
          catch (Exception ex)
          {
            rcvRes.Error = ODXCommException.Create(ex, this, "SimpleKLine_Protocol", 501, "Receive");
          }

          rcvRes.ReceivedPDU = receivedPDU;
          rcvRes.ReceivedMsg = receivedMsg;

          // ggf. LengthInfo wiedereinschalten
          if (telRassiLengthInfoActStored)
            telRcvAssiLengthInfo.active = true;

        }
        catch (Exception ex)
        {
          rcvRes.Error = ODXCommException.Create(ex, this, "SimpleKLine_Protocol", 599, "Allgemein");
        }
      }


      return rcvRes;
    }





    #region DiagSession-Beginn und -Ende (Elektronische Reservierung)

    // Steuergeräteinitialisierungswort und Abmeldestring
    // Setzung der elektronischen Reservierung, Diagnoseautomat kommt bereits bei 5-Baud Antwort in den
    // ensprechenden Folgezustand (=implizierte DiagnosticSession)

    /// <summary>
    /// Sendet die Steuergeräteinitialisierung
    /// </summary>
    /// <param name="workNecessary">true, wenn ein Initialisierungstelegramm gesendet wird</param>
    /// <returns></returns>
    protected override Boolean initDiagSession(out Boolean workNecessary)
    {
      if ((sklp_InitDiagSessionRequest.V == null) || (sklp_InitDiagSessionRequest.V.Length == 0))
      {
        workNecessary = false;
        return true;
      }

      workNecessary = true;

      ODXTransceiveResult rcvRes;
      lock (operationLock)
      {
        try
        {
          rcvRes = doTransceive(
            sklp_InitDiagSessionRequest.V,
            0, sklp_InitDiagSessionRequest.V.Length,
            true, !sklp_InitDiagSessionAddCheckFrames.V,
            "InitDiagnosticSession");
        }
        catch (Exception ex)
        {
          log(AS.Logging.AsMessageCategory.ERROR, "SimpleKLine-InitDiagnosticSession: " + ex.ToString());
          return false;
        }
      }

      if (rcvRes.Error != null) return false;

      return ByteArrayTools.TelegramVarianceComparison(rcvRes.ReceivedMsg, sklp_InitDiagSessionResponse.V, sklp_InitDiagSessionResponseMask.V);
    }

    /// <summary>
    /// Sendet die Meldung, die den Fernzustand beendet.
    /// </summary>
    protected override void endDiagSession()
    {
      if ((sklp_EndDiagSessionRequest.V == null) || (sklp_EndDiagSessionRequest.V.Length == 0))
        return;

      ODXTransceiveResult rcvRes;
      lock (operationLock)
      {
        try
        {
          rcvRes = doTransceive(
            sklp_EndDiagSessionRequest.V,
            0, sklp_EndDiagSessionRequest.V.Length,
            true, !sklp_EndDiagSessionAddCheckFrames.V,
            "EndDiagnosticSession");
        }
        catch (Exception ex)
        {
          log(AS.Logging.AsMessageCategory.ERROR, "SimpleKLine-EndDiagnosticSession: " + ex.ToString());
          throw;
        }
      }

      if (rcvRes.Error != null)
        throw rcvRes.Error;

      // Bei Bedarf auch auf das Ende-Telegramm prüfen
      if (!ByteArrayTools.TelegramVarianceComparison(
        rcvRes.ReceivedMsg,
        sklp_EndDiagSessionResponse.V,
        sklp_EndDiagSessionResponseMask.V))
        throw new ODXCommException(ODXErrorCategory.INVALIDANSWER, this, "SimpleKLine_Protocol", 901, "Antwort entspricht nicht der Vorgabe");
    }
    #endregion DiagSession-Beginn und -Ende (Elektronische Reservierung)
  }
}
