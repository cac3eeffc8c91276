using System;
using PelteNix;
using PelteNix.ODXData;
using PelteNix.Protocols;
using PelteNix.Protocols.Frames;
using PelteNix.Tools;
using AS.Logging;

namespace PelteNix.Protocols
{
    ///
    /// WBus Protocol Class
    /// 
    /// Class for using wbus, with support ComParams
    /// 
    public class WBUS_Protocol : SimpleKLine_Protocol
    {
        /// ReadOnly-Wrapper für ComParam BtfmErrorRepetitions
        protected readonly ComParamDataWrapper<Int32> wbp_BtfmErrorRepetitions;

        /// ReadOnly-Wrapper für ComParam IdleTime
        protected readonly ComParamDataWrapper<Int32> wbp_IdleTime;

        /// ReadOnly-Wrapper für ComParam Initialization
        protected readonly ComParamDataWrapper<Boolean> wbp_Initialization;

        /// ReadOnly-Wrapper für ComParam P1
        protected readonly ComParamDataWrapper<Int32> wbp_P1;

        /// ReadOnly-Wrapper für ComParam P2
        protected readonly ComParamDataWrapper<Int32> wbp_P2;

        /// ReadOnly-Wrapper für ComParam P3
        protected readonly ComParamDataWrapper<Int32> wbp_P3;

        /// ReadOnly-Wrapper für ComParam TesterPresentMsg
        protected readonly ComParamDataWrapper<Byte[]> wbp_TesterPresentMsg;

        /// ReadOnly-Wrapper für ComParam BtfmErrorRepetitions
        public ComParamDataWrapper<Int32> BtfmErrorRepetitions { get { return wbp_BtfmErrorRepetitions; } }

        /// ReadOnly-Wrapper für ComParam IdleTime
        public ComParamDataWrapper<Int32> IdleTime { get { return wbp_IdleTime; } }

        /// ReadOnly-Wrapper für ComParam Initialization
        public ComParamDataWrapper<Boolean> Initialization { get { return wbp_Initialization; } }

        /// ReadOnly-Wrapper für ComParam P1
        public ComParamDataWrapper<Int32> P1 { get { return wbp_P1; } }

        /// ReadOnly-Wrapper für ComParam P2
        public ComParamDataWrapper<Int32> P2 { get { return wbp_P2; } }

        /// ReadOnly-Wrapper für ComParam P3
        public ComParamDataWrapper<Int32> P3 { get { return wbp_P3; } }

        /// ReadOnly-Wrapper für ComParam TesterPresentMsg
        public ComParamDataWrapper<Byte[]> TesterPresentMsg { get { return wbp_TesterPresentMsg; } }

        ///
        /// 
        /// Constructor of W-Bus protocol.
        /// </para>
        /// </summary>
        /// 
        /// <param name="msgMgr">Nachrichtenmanager </param>
        /// <param name="diagLayer">Diagnoseschicht</param>
        /// <param name="deviceCode">deviceCode der Diagnoseschicht</param>
        /// 
        /// @throws ApplicationException
        ///     Protokoll kann nicht erzeugt werden
        /// 
        public WBUS_Protocol(AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer, string deviceCode)
            : base(msgMgr, diagLayer, deviceCode)
        {
            try
            {
                #region --- erstmal noch eigene ComParam anlegen (DB oder Default!) ---
                addComParamDataWrapper(wbp_BtfmErrorRepetitions = new ComParamDataWrapper<int>("BTFM_ErrorRepetitions", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 10));
                addComParamDataWrapper(wbp_IdleTime = new ComParamDataWrapper<int>("IdleTime", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 60000));
                addComParamDataWrapper(wbp_Initialization = new ComParamDataWrapper<bool>("Initialization", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 1, 0, true));
                addComParamDataWrapper(wbp_P1 = new ComParamDataWrapper<int>("P1", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 4600));
                addComParamDataWrapper(wbp_P2 = new ComParamDataWrapper<int>("P2", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 500));
                addComParamDataWrapper(wbp_P3 = new ComParamDataWrapper<int>("P3", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, 41));
#pragma warning disable 612,618
                ap_TesterPresentHandling.reconfigAndReinitBoolType(0, 1);
#pragma warning restore 612,618
                addComParamDataWrapper(wbp_TesterPresentMsg = new ComParamDataWrapper<byte[]>("TesterPresentMsg", ComParamDataWrapperBase.TakeEffectType.AtObjectActivation, this, new byte[] { }));
                #endregion
            }
            catch (Exception e)
            {
                log(AsMessageCategory.ERROR, "ComParam-Suche: " + e.Message);
                throw;
            }

            ap_ReceiveBuffer_AutomClear.setWorkValue_ifNotInDB(true);
            ap_TesterPresentStrictTimeHandling.setWorkValue_ifNotInDB(false);
            ap_TesterPresentMaxErrors.setWorkValue_ifNotInDB(2);

            //internal
            klbp_Baudrate.setWorkValue_ifNotInDB(2400);
            klbp_DataBits.setWorkValue_ifNotInDB(8);
            klbp_Parity.setWorkValue_ifNotInDB('E');
            klbp_StopBits.setWorkValue_ifNotInDB(1);
            klbp_SourceAddress.setWorkValue_ifNotInDB(0x0f);
            klbp_TargetAddress.setWorkValue_ifNotInDB(0x04);
            klbp_T1.connectWrapper(wbp_P1, 1000, 0);
            klbp_T2.connectWrapper(wbp_P2);
            klbp_T3.connectWrapper(wbp_P3);
            klbp_ErrorRepetitions.setWorkValue_ifNotInDB(4);
            klbp_ErrorRepetitionDelay.setWorkValue_ifNotInDB(500);
            klbp_TesterPresentMessage.connectWrapper(wbp_TesterPresentMsg);
            klbp_TesterPresentAddCheckFrames.setWorkValue_ifNotInDB(false);
            klbp_WakeUpHandling.connectWrapper(wbp_Initialization);
            klbp_WakeUpTime.connectWrapper(wbp_IdleTime);
            klbp_WakeUpPattern.setWorkValue_ifNotInDB(0xf0);
            klbp_WakeUpBaudrate.setWorkValue_ifNotInDB(200);
            klbp_WaitAfterWakeUp.setWorkValue_ifNotInDB(0);
            klbp_WaitBeforeWakeUp.setWorkValue_ifNotInDB(0);

            //direct
            sklp_NoHeader.setWorkValue_ifNotInDB(false);
            sklp_NoChecksum.setWorkValue_ifNotInDB(false);
            sklp_AddressFormat.setWorkValue_ifNotInDB(SimpleKLine_PFrame.AddressFormat.WITHADDR_NO1ADD_NO2ADD);
            sklp_HeaderLengthType.setWorkValue_ifNotInDB(SimpleKLine_PFrame.HeaderLengthType.NODATALENGTH_DL3BIT);
            sklp_ChecksumType.setWorkValue_ifNotInDB(SimpleKLine_PFrame.ChecksumType.SUM_START1);
            sklp_ChecksumBase.setWorkValue_ifNotInDB(0x00);

            readAllowedFuncClassNamesFromConfig(); //(overwritten)


            if (typeof(WBUS_Protocol) == this.GetType()) //for derived classes this code has to be called by their own constructor
            {
                configureDriver();
            }
        }


        /// Zulässige ODX-Funktionsklassen-Namen (null: alle), aus der Konfigurationsdatei der Protokoll-Assembly
        protected string[] allowedFuncClassNames;

        ///
        /// Liest die zulässigen Funktionsklassen-Namen (appSettings-Schlüssel "AllowedFuncClassNames", durch Komma getrennt)
        /// 
        protected virtual void readAllowedFuncClassNamesFromConfig()
        {
            try
            {
                var setting = System.Configuration.ConfigurationManager.OpenExeConfiguration(GetType().Assembly.Location).AppSettings.Settings["AllowedFuncClassNames"];
                if (setting != null)
                    allowedFuncClassNames = setting.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception e) { log(AsMessageCategory.WARNING, "Konfiguration der Funktionsklassen: " + e.Message); }
        }

        ///
        /// Configure Driver according to its type
        /// 
        protected override void configureDriver()
        {
            configureDriver_ThisProtocol();
            base.configureDriver();
        }

        ///
        /// Configure Driver according to its type for W-Bus Protocol
        /// 
        private void configureDriver_ThisProtocol()
        {
            Type driverType = kLineDriver.GetType();
            if (driverType.Name.CompareTo("WUSB_Driver") == 0)
            {
                log(AsMessageCategory.DEBUG, "WUSB_Driver erkannt");
                //WUSB-Driver: im WBus-Modus in den Sniff-Filter nur SrcAdrs UND TargAdrs schreiben (AdrAND)
                //im UDS-Modus aber die SrcAdrs UND TargAdrs schreiben (AdrOR))
                try { driverType.GetProperty("WBusMode").SetValue(kLineDriver, true, null); }
                catch (Exception e) { log(AsMessageCategory.ERROR, "Fehler beim Setzen der WUSB-Besonderheit: " + e.Message); }
            }
        }

    }
}
