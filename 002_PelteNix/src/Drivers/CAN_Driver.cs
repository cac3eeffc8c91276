using System;
using System.Collections.Generic;
using System.Threading;
using AS.Logging;
using PelteNix.Tools;

namespace PelteNix.Drivers
{
    /// <summary>
    /// Basisklasse für CAN-Schnittstellen-Treiber
    /// </summary>
    public abstract class CAN_Driver : ComDriver
    {
        /// <summary>
        /// Gibt an, ob der verwendete Treiber etwas besonderes kann und deswegen als
        /// Hochgeschwindigkeitstreiber gehandhabt wird. Dazu gehört zum Beispiel das
        /// Umschalten der Baudraten (Voll-/Highspeed)
        /// </summary>
        private bool highspeedInterface = true;

        public bool HighspeedInterface
        {
            get { return highspeedInterface; }
            set { highspeedInterface = value; }
        }

        /// <summary>
        /// Gibt an, ob der verwendete Treiber beim Lesen/Schreiben CAN-Frames mit extended ID verwendet
        /// (bzw. verwenden soll)
        /// </summary>
        private bool extendedFrame = false;

        public bool ExtendedFrame
        {
            get { return extendedFrame; }
            set { extendedFrame = value; }
        }

        
        /// <summary>
        /// Gibt an, ob der nächste gesendete Frame eine extended ID verwendet
        /// </summary>
        
        protected bool nextWriteHasExtendedMsgType = false;

        public bool NextWriteHasExtendedMsgType
        {
            get { return nextWriteHasExtendedMsgType; }
            set { nextWriteHasExtendedMsgType = value; }
        }

        /// <summary>
        /// Gibt an, ob der zuletzt empfangene Frame eine extended ID hatte
        /// </summary>
        
        protected bool lastReadWasExtendedMsgType;

        public bool LastReadWasExtendedMsgType
        {
            get { return lastReadWasExtendedMsgType; }
        }


        /// <summary>
        /// Konstruktor für den Treiber, bekommt den Port und optional den MessageManager als Parameter übergeben
        /// </summary>
        public CAN_Driver(AsMessageManager msgMgr, string portName)
            : base(msgMgr, portName)
        {
        }


        /// <summary>
        /// Methode zum Einstellen des Filters für die CAN-Nachrichten beim Empfang
        /// </summary>
        /// <param name="minCanID">minimale ID, die empfangen werden soll (inklusive)</param>
        /// <param name="maxCanID">maximale ID, die empfangen werden soll (inklusive)</param>
        public void setMsgFilter(UInt32 minCanID, UInt32 maxCanID)
        {
            ODXCommException ex = null;
            try
            {
                doSetMsgFilter(minCanID, maxCanID);
            }
            catch (ODXCommException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                ex = ODXCommException.Create(e, this, "CAN_Driver", 801, "Set Filter");
            }

            reportTraffic(DateTime.Now, TrafficType.CONFIG_CHANGE,
                string.Format("Set Filter {0:X2}h..{1:X2}h", minCanID, maxCanID), ex);
            if (ex != null)
            {
                throw ex;
            }
        }

        protected abstract void doSetMsgFilter(UInt32 minCanID, UInt32 maxCanID);

        /// <summary>
        /// Methode zum Zurücksetzen des Filters für die CAN-Nachrichten beim Empfang (es können alle
        /// Nachrichten empfangen werden)
        /// </summary>
        public void resetMsgFilter()
        {
            ODXCommException ex = null;
            try
            {
                doResetMsgFilter();
            }
            catch (ODXCommException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                ex = ODXCommException.Create(e, this, "CAN_Driver", 802, "Reset Filter");
            }

            reportTraffic(DateTime.Now, TrafficType.CONFIG_CHANGE,
                "Reset Filter", ex);
            if (ex != null)
            {
                throw ex;
            }
        }

        protected abstract void doResetMsgFilter();


       
        /// <summary>
        /// Methode zum Anfordern der aktuellen Baudrate
        /// </summary>
        /// <returns></returns>
        protected abstract int getBaudrate();

        /// <summary>
        /// Methode zum Ändern der Baudrate
        /// </summary>
        /// <param name="baudrate"></param>
        protected abstract void setBaudrate(int baudrate);

        /// <summary>
        /// Eigenschaft zum Lesen und Ändern der Baudrate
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
                ex = ODXCommException.Create(e, this, "CAN_Driver", 801, "Baudraten-Wechsel");
            }

            reportTraffic(DateTime.Now, TrafficType.CONFIG_CHANGE,
                string.Format("Baudrate {0} => {1}", oldValue, baudrate), ex);
            if (ex != null)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Methode zum Senden einer Nachricht mit direkt anschließendem einmaligem Warten auf eine Antwort
        /// </summary>
        /// <param name="reqCANID">CAN-ID, mit der Anfrage gesendet werden soll</param>
        /// <param name="request">Box mit der Sendenachricht</param>
        /// <param name="reqIndex">Startindex in der Sendebox</param>
        /// <param name="reqLength">Länge, die gesendet werden soll</param>
        /// <param name="response">Empfangsbox</param>
        /// <param name="resIndex">Startindex in der Empfangsbox</param>
        /// <param name="resLengh">Länge der empfangenen Antwort</param>
        /// <param name="resCANID">CAN-ID, mit der die Antwort empfangen wurde</param>
        /// <param name="waitBetweenResReq">Mindestpause zwischen dem Senden der Anfrage und der letzte
        /// Zeichenempfang der vorigen Antwort</param>
        /// <param name="receiveTimeout">Zeitspanne, in der auf ein Zeichen der Antwort gewartet werden soll</param>
        /// <param name="errorRepetitions">Anzahl weiterer Versuche, wenn kein gültige Antwort zurückgekommen ist</param>
        /// <param name="waitAfterSendTry">Wartezeit bevor der nächste Versuch gestartet werden soll</param>
        /// <param name="expectedResLength">Erwartete Länge der Antwort (bei Längenabweichung wird von gescheitertem 
        /// Versuch ausgegangen)</param>
        /// <param name="resPattern">Pattern der expected Response (bei Ungleichheit wird von gescheitertem Versuch
        /// ausgegangen)</param>
        /// <param name="resPatternMask">Bitmaske, welche Bits des Patterns verglichen werden sollen (0: nicht 
        /// vergleichen; 1: vergleichen)</param>
        /// <param name="infoTextRequest">Info-Text zur Anzeige in Trace</param>
        /// <param name="infoTextResponse">Info-Text zur Anzeige in Trace</param>
        /// <param name="trafficInfos">Traffic-Infos zur Anzeige</param>
        /// <returns>true: es wurde eine gültige Antwort empfangen (bzw. keine Antwort erwartet)</returns>
        public bool sendSimpleMsg(UInt32 reqCANID, byte[] request, int reqIndex, int reqLength,
            byte[] response, int resIndex, out int resLengh, out UInt32 resCANID,
            int waitBetweenResReq, int receiveTimeout, int errorRepetitions, int waitAfterSendTry,
            int expectedResLength, byte[] resPattern, byte[] resPatternMask,
            string infoTextRequest, string infoTextResponse, List<TrafficInfo> trafficInfos)
        {
            bool ok = false;
            resLengh = 0;
            resCANID = 0;

            lock (operationLock)
            {
                for (int tryCtr = 0; tryCtr <= errorRepetitions; tryCtr++)
                {

                    if (tryCtr > 0)
                    {
                        Thread.Sleep(waitAfterSendTry);
                    }
                    try
                    {
                        // ### Warten
                        if (waitBetweenResReq > 0)
                        {
                            // Die zu wartende Zeit errechnen, die noch nicht ohnehin schon "erwartet" wurde
                            double timeToWait = Convert.ToDouble(waitBetweenResReq)
                                - System.DateTime.Now.Subtract(TimeLastReceive).TotalMilliseconds;

                            if (timeToWait > 0)
                            {
                                Thread.Sleep(Convert.ToInt32(timeToWait));
                            }
                        }

                        // #### Senden
                        // Eingangsbuffer löschen
                        clear(false);



                        nextWriteHasExtendedMsgType = reqCANID > 2047;
                        log(AsMessageCategory.POSTPROCESSING, "Tx: " + Coder.ByteArrayToHexString(request,
                            reqIndex, reqLength, " "));
                        transmit(reqCANID, request, reqIndex, reqLength, infoTextRequest, trafficInfos);

                        // #### Fall Empfang unnötig
                        if (response == null)
                        {
                            return true;
                        }

                        // #### Empfang
                        resLengh = receive(response, resIndex, receiveTimeout, infoTextResponse, out resCANID);

                        if (resLengh > 0)
                        {
                            log(AsMessageCategory.POSTPROCESSING, "Rx: " + Coder.ByteArrayToHexString(response,
                                resIndex, resLengh, " "));

                            if (resLengh != expectedResLength)
                            {
                                throw new Exception("Ungültige Länge (" + resLengh + ":" + expectedResLength + ")");
                            }

                            if (resPattern != null)
                            {
                                int lenToCheck = Math.Min(resLengh, resPattern.Length);

                                for (int i = 0; i < lenToCheck; i++)
                                {
                                    byte mask = 0xFF;
                                    if (resPatternMask != null && i < resPatternMask.Length)
                                    {
                                        mask = resPatternMask[i];
                                    }

                                    if ((resPattern[i] & mask) != (response[resIndex + i] & mask))
                                    {
                                        throw new Exception(string.Format(
                                            "Ungültiges Byte, i:{0}, b:{1:X2}, m:{2:X2}, mb:{3:X2}, p:{4:X2}",
                                            i, response[resIndex + i], mask, response[resIndex + i] & mask,
                                            resPattern[i]));
                                    }
                                }
                            }

                            ok = true;
                            break;
                        }

                        log(AsMessageCategory.POSTPROCESSING, "Nichts empfangen");
                    }
                    catch (Exception e)
                    {
                        log(AsMessageCategory.POSTPROCESSING, e.Message);
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Klasse für die Zusatzinformationen zu einem Block von CAN-Daten
        /// </summary>
        protected class ReceivedMsgAdditionalInfo
        {

            public readonly bool extendedMsgType;

            public ReceivedMsgAdditionalInfo(bool extendedMsgType)
            {
                this.extendedMsgType = extendedMsgType;
            }
        }



        public enum FrameFormatType : int { BASE = 1, EXTENDED = 2 }

    }
}
