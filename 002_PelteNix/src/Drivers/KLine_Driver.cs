using System;
using PelteNix.Tools;
using AS.Logging;

namespace PelteNix.Drivers
{
    /// <summary>
    /// Basisklasse für K-Line-Schnittstellen-Treiber
    /// </summary>
    public abstract class KLine_Driver : ComDriver
    {

        /// <summary>
        /// Defines types of managing the stopbits when reading
        /// </summary>
        public enum FrameTypes : int { RAW = 0, LIN = 1,
            // Namen der Treiber: rohe Bytes bzw. Start mit 00h bei halber Baudrate und 55h (wie LIN)
            Raw = RAW, Normal = RAW, WBUS = RAW, FourteenAndEight = RAW, KLine2000 = RAW, ISO9141 = LIN, CPC = LIN }


        /// <summary>
        /// Methode zum Anfordern einer Aufweckung am Bus
        /// </summary>
        public abstract void requestWakeUp();

        /// <summary>
        /// Methode zum Zurücknehmen der Anforderung einer Aufweckung am Bus
        /// </summary>
        public abstract void revokeWakeUpRequest();

        /// <summary>
        /// Methode um Status der Aufweckung am Bus zu lesen
        /// </summary>
        public abstract bool WakeUpRequested { get; }

        /// <summary>
        /// Methode liefert die eingestellte Baudrate
        /// </summary>
        /// <returns></returns>
        protected abstract int getBaudrate();

        /// <summary>
        /// Methode liefert die eingestellte Zahl der Daten-Bits
        /// </summary>
        /// <returns></returns>
        protected abstract int getDataBits();

        /// <summary>
        /// Methode liefert die eingestellte Parität
        /// </summary>
        /// <returns></returns>
        protected abstract char getParity();

        /// <summary>
        /// Methode liefert die eingestellte Zahl der Stopbits
        /// </summary>
        /// <returns></returns>
        protected abstract int getStopBits();

        /// <summary>
        /// Methode liefert die FrameType-Option
        /// </summary>
        /// <returns></returns>
        protected abstract FrameTypes getFrameType();

        /// <summary>
        /// Methode zum Ändern der Baudrate
        /// </summary>
        /// <param name="baudrate"></param>
        protected abstract void setBaudrate(int baudrate);

        /// <summary>
        /// Methode zum Ändern der Anzahl der Datenbits
        /// </summary>
        /// <param name="dataBits"></param>
        protected abstract void setDataBits(int dataBits);

        /// <summary>
        /// Methode zum Ändern der Parität
        /// </summary>
        /// <param name="parity"></param>
        protected abstract void setParity(char parity);

        /// <summary>
        /// Methode zum Ändern der Anzahl der Stopbits
        /// </summary>
        /// <param name="stopBits"></param>
        protected abstract void setStopBits(int stopBits);

        /// <summary>
        /// Methode zum Umstellen der Empfangsroutinen auf rohe
        /// Byteübertragung oder LIN-Verarbeitung
        /// </summary>
        /// <param name="frameType"></param>
        protected abstract void setFrameType(FrameTypes frameType);

        #region Com-Parameter-Wrapper

        protected readonly ComParamDataWrapper<int> kld_BusArbiter_IdleTime;
        protected readonly ComParamDataWrapper<int> kld_BusArbiter_Timeout;
        protected readonly ComParamDataWrapper<int> kld_InterByteTime_Max;
        protected readonly ComParamDataWrapper<byte> kld_WakeUp_Pattern;
        protected readonly ComParamDataWrapper<int> kld_WakeUp_Baudrate;
        protected readonly ComParamDataWrapper<int> kld_WakeUp_WaitBefore;
        protected readonly ComParamDataWrapper<int> kld_WakeUp_WaitAfter;
        #endregion

        #region Com-Parameter
        public ComParamDataWrapper<int> BusArbiter_IdleTime
        {
            get { return kld_BusArbiter_IdleTime; }
        }
        public ComParamDataWrapper<int> BusArbiter_Timeout
        {
            get { return kld_BusArbiter_Timeout; }
        }
        public ComParamDataWrapper<int> InterByteTime_Max
        {
            get { return kld_InterByteTime_Max; }
        }
        public ComParamDataWrapper<byte> WakeUp_Pattern
        {
            get { return kld_WakeUp_Pattern; }
        }
        public ComParamDataWrapper<int> WakeUp_Baudrate
        {
            get { return kld_WakeUp_Baudrate; }
        }
        public ComParamDataWrapper<int> WakeUp_WaitBefore
        {
            get { return kld_WakeUp_WaitBefore; }
        }
        public ComParamDataWrapper<int> WakeUp_WaitAfter
        {
            get { return kld_WakeUp_WaitAfter; }
        }
        #endregion


        #region kapselnde Properties

        /// <summary>
        /// Eigenschaft zum Lesen und Ändern der aktuellen Baudrate
        /// </summary>
        public int Baudrate
        {
            get
            {
                return getBaudrate();
            }
            set
            {
                if (getBaudrate() != value)
                {
                    lock (operationLock)
                    {
                        setBaudrate_intern(value);
                    }
                }
            }
        }

        /// <summary>
        /// Methode zum Anfordern der aktuellen Zahl der Datenbits
        /// </summary>
        public int DataBits
        {
            get
            {
                return getDataBits();
            }
            set
            {
                if (getDataBits() != value)
                {
                    lock (operationLock)
                    {
                        setDataBits(value);
                    }
                }
            }
        }

        /// <summary>
        /// Methode zum Anfordern der aktuellen Parität
        /// </summary>
        public char Parity
        {
            get
            {
                return getParity();
            }
            set
            {
                if (getParity() != value)
                {
                    lock (operationLock)
                    {
                        setParity(value);
                    }
                }
            }
        }

        /// <summary>
        /// Methode zum Anfordern der aktuellen Zahl der Stopbits
        /// </summary>
        public int StopBits
        {
            get
            {
                return getStopBits();
            }
            set
            {
                if (getStopBits() != value)
                {
                    lock (operationLock)
                    {
                        setStopBits(value);
                    }
                }
            }
        }

        /// <summary>
        /// Methode, die die FrameType zurückliefert
        /// </summary>
        public FrameTypes FrameType
        {
            get
            {
                return getFrameType();
            }
            set
            {
                if (getFrameType() != value)
                {
                    lock (operationLock)
                    {
                        setFrameType(value);
                    }
                }
            }
        }

        #endregion

        
        #region Konstruktoren ########################################################################

        /// <summary>
        /// Konstruktor für den Treiber, bekommt den Port und optional den MessageManager als Parameter übergeben
        /// </summary>
        /// <param name="msgMgr">Kann NULL sein, dann werden hier keine Traffic-Infos geloggt</param>
        public KLine_Driver(AsMessageManager msgMgr, string portName)
            : base(msgMgr, portName)
        {
            // Com-Param-Wrapper-Liste ergänzen
            addComParamDataWrapper(kld_BusArbiter_IdleTime = new ComParamDataWrapper<int>(
                "BusArbiter_IdleTime", 41, this.msgMgr));
            addComParamDataWrapper(kld_BusArbiter_Timeout = new ComParamDataWrapper<int>(
                "BusArbiter_Timeout", 10000, this.msgMgr));
            addComParamDataWrapper(kld_InterByteTime_Max = new ComParamDataWrapper<int>(
                "InterByteTime_Max", 5, this.msgMgr));
            addComParamDataWrapper(kld_WakeUp_Pattern = new ComParamDataWrapper<byte>(
                "WakeUp_Pattern", 0xF0, this.msgMgr));
            addComParamDataWrapper(kld_WakeUp_Baudrate = new ComParamDataWrapper<int>(
                "WakeUp_Baudrate", 200, this.msgMgr));
            addComParamDataWrapper(kld_WakeUp_WaitBefore = new ComParamDataWrapper<int>(
                "WakeUp_WaitBefore", 0, this.msgMgr));
            addComParamDataWrapper(kld_WakeUp_WaitAfter = new ComParamDataWrapper<int>(
                "WakeUp_WaitAfter", 0, this.msgMgr));
        }
        #endregion


        #region Eigenschaften-Setzer ##################################################################
        /// <summary>
        /// Methode zum Einstellen einer neuen Baudrate
        /// </summary>
        /// <param name="baudrate"></param>
        private void setBaudrate_intern(int baudrate)
        {
            if (baudrate == Baudrate)
            {
                return;
            }

            ODXCommException ex = null;
            int oldValue = this.Baudrate;
            try
            {
                setBaudrate(baudrate);
            }
            catch (ODXCommException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                ex = ODXCommException.Create(e, this, "KLine_Driver", 801, "Baudraten-Wechsel");
            }

            reportTraffic(DateTime.Now, TrafficType.CONFIG_CHANGE,
                string.Format("Baudrate {0} => {1}", oldValue, baudrate), ex);
            if (ex != null)
            {
                throw ex;
            }
        }
        #endregion



        /// <summary>
        /// Methode übernimmt die Berechnung der Länge eines Uart-Frames in Millisekunden
        /// </summary>
        /// <returns></returns>
        public double getUartFrameLength()
        {
            int bitsPerFrame = 1/*startbit*/ + DataBits + StopBits;
            int parityBits;

            if (Parity == 'N')
            {
                parityBits = 0;
            }
            else
            {
                parityBits = 1;
            }

            int totalBits = bitsPerFrame + parityBits;

            //Umrechnung in ms
            return (1000.0 * Convert.ToDouble(totalBits) / Convert.ToDouble(Baudrate));
        }
    }
}
