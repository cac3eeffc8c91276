using System;
using System.Collections.Generic;
using AS.Logging;
using PelteNix;
using PelteNix.Drivers.ConfigGUI;

namespace PelteNix.Drivers
{
    /// <summary>
    /// Klasse zum Verbinden einer seriellen oder USB-Schnittstelle eines PCs zur
    /// DrataLin-Box V1.X mit der K-Line.
    /// </summary>
    public class DrataLin_KLine0_Driver : KLine_Driver
    {
        /// <summary>
        /// Receive events from this box carry no address, so the K-Line driver reports every
        /// received message under the address of the most recent transmit.
        /// </summary>
        private DrataLinDriver_v0 drataLinBox;

        /// <summary>
        /// Line defaults 2400 baud, 8 data bits, even parity, 1 stop bit; open uses whatever these
        /// fields hold at that moment, so setters called before open take effect on open.
        /// </summary>
        private int baudrate = 2400;
        private int databits = 8;
        private char parity = 'E';
        private int stopbits = 1;
        private KLine_Driver.FrameTypes frameType;

        /// <summary>
        /// Tracked here rather than asked from the box; only doOpen sets it true and only doClose
        /// sets it false.
        /// </summary>
        private bool isOpen;
        /// <summary>
        /// Written by doTransmit and read by drataLinBox_DataReceived, so a reply is attributed to
        /// the last address sent to, even if it arrives after a later transmit.
        /// </summary>
        private uint lastSentAddress;


        /// <summary>
        /// Gibt die RS232-Baudrate für die Kommunkation zwischen
        /// DrataLinDriver und Host an.
        /// (Die Standardeinstellung kann über Settings.settings geändert werden).
        /// </summary>
        public int RS232_HostBaudrate
        {
            // Passes straight through to the box object; it is not checked against the open state
            // here, so whether a change while open has any effect depends on the box driver.
            get { return drataLinBox.hostBaudrateRS232; }
            set { drataLinBox.hostBaudrateRS232 = value; }
        }

        /// <summary>
        /// Gibt die USB-Baudrate für die Kommunkation zwischen
        /// DrataLinDriver und Host an.
        /// (Die Standardeinstellung kann über Settings.settings geändert werden).
        /// </summary>
        public int USB_HostBaudrate
        {
            get { return drataLinBox.hostBaudrateUSB; }
            set { drataLinBox.hostBaudrateUSB = value; }
        }


        /// <summary>
        /// Konstruktor für den DrataLin-K-Line-Treiber.
        /// </summary>
        /// <param name="msgMgr"> MessageManager zur Anzeige von Statusmeldungen </param>
        /// <param name="portName">
        /// Name des Ports, an dem die DrataLin-Box angeschlossen ist.
        /// </param>
        public DrataLin_KLine0_Driver(AsMessageManager msgMgr, string portName)
            : base(msgMgr, portName)
        {
            // The box object and its event handlers live as long as this driver; open and close
            // reuse the same instance.
            drataLinBox = new DrataLinDriver_v0(msgMgr);
            drataLinBox.DataReceived += new DrataLinDriver_v0.DataReceivedHandler(drataLinBox_DataReceived);
            drataLinBox.ReceiveError += new DrataLinDriver_v0.ReceiveErrorHandler(drataLinBox_ReadError);
        }


        /// <summary>
        /// Reserviert die Schnittstelle.
        /// </summary>
        protected override void doOpen()
        {
            // A second open without close is rejected, so the box is never opened twice over the
            // same instance.
            if (isOpen)
                throw new Exception("Treiber ist bereits geöffnet");

            string serialNrRes = null;
            UInt64 serialNrDec = 0;
            try
            {
                // The port name yields either a string serial number or a numeric one; a non-null
                // string selects the string overload below, otherwise the numeric value is used.
                DrataLinTools.DecodePortname(this.PortName, out serialNrRes, out serialNrDec);
            }
            catch (Exception ex)
            {
                // The decode error is wrapped so the message names the port that could not be
                // parsed.
                throw new Exception("Init (Portname: \"" + this.PortName + "\"): " + ex.Message);
            }
            if (serialNrRes != null)
            {
                drataLinBox.openLIN(serialNrRes, baudrate, databits, parity, stopbits, frameType);
            }
            else
            {
                drataLinBox.openLIN(serialNrDec, baudrate, databits, parity, stopbits, frameType);
            }
            // Set only after openLIN returns; if openLIN throws, the driver stays closed.
            isOpen = true;
            log(AsMessageCategory.MSG_INFO, PortName + " mit "+
                baudrate + " Baud, " + databits + "-" + parity + "-" + stopbits +
                " und Frame-Typ " + frameType + " geöffnet");
        }


        /// <summary>
        /// Gibt die Schnittstelle wieder frei.
        /// </summary>
        protected override void doClose()
        {
            // isOpen is cleared after close; if close throws, the driver still reports itself
            // open.
            drataLinBox.close();
            isOpen = false;

            log(AsMessageCategory.MSG_INFO, PortName + " geschlossen");
        }


        /// <summary>
        /// Sendet die angegebenen Bytes.
        /// </summary>
        /// <param name="address">
        /// Die Adresse an die gesendet wird bzw. enthalten ist.
        /// </param>
        /// <param name="buffer">Array mit den zu sendenden Bytes</param>
        /// <param name="offset">Offset der ersten zu sendenden Bytes im Array</param>
        /// <param name="count">Anzahl der zu sendenden Bytes im Array</param>
        /// <param name="infoText"> Text mit Infos über die Botschaft (für Ausgabefenster) </param>
        /// <param name="trafficInfos"> ODXCommLib setzt vor dem Aufruf von doTransmit alle
        ///                         Verkehrs-Infos dar, denen diese gesendete Botschaft zuzuordnen ist.
        ///                         Wenn der Treiber schon Verkehrs-Infos verwendet, kann er sie hier einfügen</param>
        protected override void doTransmit(UInt32 address, byte[] buffer, int offset, int count, string infoText,
            List<TrafficInfo> trafficInfos)
        {
            // Message:
            TrafficInfo msg = reportMessageToTransmit(address, buffer, offset, count, infoText);
            addTrafficInfoToList(msg, trafficInfos);
            // Stored before the send, so even a transmit that fails changes the address later
            // receptions are reported under.
            lastSentAddress = address;

            try
            {
                drataLinBox.transmitLIN(buffer, offset, count);
            }
            catch (ODXCommException ex)
            {
                // The traffic entry was already added to the list, so the error is attached to it
                // before rethrowing and the failed send stays visible.
                msg.setError(ex);
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped as a bus error with code 101 so callers only see
                // ODXCommException from a send.
                ODXCommException busEx = new ODXCommException(ODXErrorCategory.SENDING, this,
                   "DrataLin_KLine0_Driver", 101, "SendeFehler", "Fehler", ex.Message);
                msg.setError(busEx);
                throw busEx;
            }
        }


        /// <summary>
        /// Nimmt Bytes vom Kommunikationsgerät entgegen.
        /// </summary>
        /// <param name="msgBytes">
        /// Bytes, die vom Treiber angehängt werden müssen.
        /// </param>
        /// <param name="additionalInfos">
        /// Zusätzliche Information je nach treiber-spezifisch.
        /// </param>
        protected override void doReceive(byte[] msgBytes, object additionalInfos)
        {
            // not used
        }


        /// <summary>
        /// Löscht alle Botschaften im Receive- bzw. Sendepuffer des Kommunikationsgerätes.
        /// </summary>
        protected override void doClear()
        {
            // not possible with DrataLinDriver v0
        }


        /// <summary>
        /// Sendet ein WakeUp für K-Line-Steuergeräte.
        /// Mit DrataLin V1.X nicht unterstützt.
        /// </summary>
        public override void requestWakeUp()
        {
            // The wake-up request only produces a log entry; nothing is sent on the line.
            log(AsMessageCategory.MSG_INFO,
                "\"sendWakeUp()\" ist nicht implementiert");
        }
        public override bool WakeUpRequested { get { return false; } }
        public override void revokeWakeUpRequest() { }


        /// <summary>
        /// Prüft, ob die Schnittstelle geöffnet ist.
        /// </summary>
        /// <returns>true = Die Schnittstelle ist geöffnet</returns>
        protected override bool getIsOpen()
        {
            return isOpen;
        }


        /// <summary>
        /// Gibt die aktuell verwendete Baudrate bzw. Bitrate zurück.
        /// </summary>
        /// <returns>Baudrate bzw. Bitrate bei der K-Line-Kommunikation</returns>
        protected override int getBaudrate()
        {
            return baudrate;
        }


        /// <summary>
        /// Setzt die verwendete Baudrate bzw. Bitrate.
        /// </summary>
        /// <param name="baudrate"> Baudrate bzw. Bitrate bei der zu verwendenden Kommunikation </param>
        protected override void setBaudrate(int baudrate)
        {
            // Validation happens before the open check, so an unsupported value is rejected
            // whether the port is open or closed and the stored value stays unchanged.
            if (!DrataLinDriver_v0.IsLINBaudrateOK(baudrate))
               throw new Exception("Baudrate " + baudrate + " wird nicht unterstützt");

            if (isOpen)
            {
                log(AsMessageCategory.MSG_DEBUG, "Setze Baudrate (" + baudrate + ") bei offenem Port...");
                // Applies the full line configuration with only the new baud rate swapped in, the
                // other fields still holding their current values.
                try
                {
                    drataLinBox.changeLINConfig(baudrate, databits, parity, stopbits, frameType);
                    log(AsMessageCategory.MSG_DEBUG, "Setzen der Baudrate bei offenem Port erfolgreich");
                }
                catch (Exception ex)
                {
                    // A failed live change is only logged at debug level and not rethrown; the new
                    // value is stored below anyway, so the stored setting can differ from the box
                    // until the next open.
                    log(AsMessageCategory.MSG_DEBUG, 
                        "Setzen der Baudrate bei offenem Port nicht erfolgreich: " + ex.Message);
                }
            }
            // Stored in every case, so when closed the value is simply used by the next open.
            this.baudrate = baudrate;
        }


        /// <summary>
        /// Gibt die aktuell verwendete Anzahl von Daten-Bits für die K-Line-Kommunikation zurück.
        /// </summary>
        /// <returns>Anzahl von Daten-Bits bei der K-Line-Kommunikation</returns>
        protected override int getDataBits()
        {
            return databits;
        }


        /// <summary>
        /// Setzt die Anzahl von Daten-Bits für die K-Line-Kommunikation.
        /// </summary>
        /// <param name="dataBits"> Anzahl von Daten-Bits für die K-Line-Kommunikation </param>
        protected override void setDataBits(int dataBits)
        {
            if (!DrataLinDriver_v0.IsLINDatabisOK(dataBits))
                throw new Exception(dataBits + " Daten-Bits werden nicht unterstützt");

            if (isOpen)
            {
                log(AsMessageCategory.MSG_DEBUG, "Setze Daten-Bits (" + dataBits + ") bei offenem Port...");
                try
                {
                    // Passes the argument dataBits, not the field, because the field is updated
                    // only after this call.
                    drataLinBox.changeLINConfig(baudrate, dataBits, parity, stopbits, frameType);
                    log(AsMessageCategory.MSG_DEBUG, "Setzen der Daten-Bits bei offenem Port erfolgreich");
                }
                catch (Exception ex)
                {
                    log(AsMessageCategory.MSG_DEBUG,
                        "Setzen der Daten-Bits bei offenem Port nicht erfolgreich: " + ex.Message);
                }
            }
            this.databits = dataBits;
        }


        /// <summary>
        /// Gibt die aktuell verwendete Parität für die K-Line-Kommunikation zurück.
        /// </summary>
        /// <returns>Parität bei der K-Line-Kommunikation</returns>
        protected override char getParity()
        {
            return parity;
        }


        /// <summary>
        /// Setzt die Parität für die K-Line-Kommunikation.
        /// </summary>
        /// <param name="parity"> Parität für die K-Line-Kommunikation </param>
        protected override void setParity(char parity)
        {
            if (!DrataLinDriver_v0.IsLINParityOK(parity))
                throw new Exception("Parität '" + parity + "' wird nicht unterstützt");

            if (isOpen)
            {
                log(AsMessageCategory.MSG_DEBUG, "Setze Parität (" + parity + ") bei offenem Port...");
                try
                {
                    // Here the parameter shadows the field, so the new parity is what goes to the
                    // box.
                    drataLinBox.changeLINConfig(baudrate, databits, parity, stopbits, frameType);
                    log(AsMessageCategory.MSG_DEBUG, "Setzen der Parität bei offenem Port erfolgreich");
                }
                catch (Exception ex)
                {
                    log(AsMessageCategory.MSG_DEBUG,
                        "Setzen der Parität bei offenem Port nicht erfolgreich: " + ex.Message);
                }
            }
            this.parity = parity;
        }


        /// <summary>
        /// Gibt die aktuell verwendete Anzahl von Stop-Bits für die K-Line-Kommunikation zurück.
        /// </summary>
        /// <returns>Anzahl von Stop-Bits bei der K-Line-Kommunikation</returns>
        protected override int getStopBits()
        {
            return stopbits;
        }


        /// <summary>
        /// Setzt die Anzahl von Stop-Bits für die K-Line-Kommunikation.
        /// </summary>
        /// <param name="stopBits"> Anzahl von Stop-Bits für die K-Line-Kommunikation </param>
        protected override void setStopBits(int stopBits)
        {
            if (!DrataLinDriver_v0.IsLINStopbitsOK(stopBits))
                throw new Exception(stopBits + " Stop-Bits werden nicht unterstützt");

            if (isOpen)
            {
                log(AsMessageCategory.MSG_DEBUG, "Setze Stop-Bits (" + stopBits + ") bei offenem Port...");
                try
                {
                    // Uses the argument stopBits; the field stopbits still holds the old value at
                    // this point.
                    drataLinBox.changeLINConfig(baudrate, databits, parity, stopBits, frameType);
                    log(AsMessageCategory.MSG_DEBUG, "Setzen der Stop-Bits bei offenem Port erfolgreich");
                }
                catch (Exception ex)
                {
                    log(AsMessageCategory.MSG_DEBUG,
                        "Setzen der Stop-Bits bei offenem Port nicht erfolgreich: " + ex.Message);
                }
            }
            this.stopbits = stopBits;
        }


        /// <summary>
        /// Gibt den aktuell verwendeten Frame-Typ für die K-Line-Kommunikation zurück.
        /// </summary>
        /// <returns>Frame-Typ bei der K-Line-Kommunikation</returns>
        protected override KLine_Driver.FrameTypes getFrameType()
        {
            return frameType;
        }


        /// <summary>
        /// Setzt den Frame-Type für die K-Line-Kommunikation.
        /// </summary>
        /// <param name="frameType"> Frame-Typ für die K-Line-Kommunikation </param>
        protected override void setFrameType(KLine_Driver.FrameTypes frameType)
        {
            if (!DrataLinDriver_v0.IsLINFrameTypeOK(frameType))
                throw new Exception("Frame-Typ " + frameType + " wird nicht unterstützt");

            if (isOpen)
            {
                log(AsMessageCategory.MSG_DEBUG, "Setze Frame-Typ (" + frameType + ") bei offenem Port...");
                try
                {
                    // The parameter shadows the field, so the new frame type is sent.
                    drataLinBox.changeLINConfig(baudrate, databits, parity, stopbits, frameType);
                    log(AsMessageCategory.MSG_DEBUG, "Setzen des Frame-Typs bei offenem Port erfolgreich");
                }
                catch (Exception ex)
                {
                    log(AsMessageCategory.MSG_DEBUG,
                        "Setzen des Frame-Typs bei offenem Port nicht erfolgreich: " + ex.Message);
                }
            }
            this.frameType = frameType;
        }


        private void drataLinBox_DataReceived(object sender, int time, byte[] receivedBytes, uint canID,
            bool canExtendedMsgType, bool shouldBeFiltered)
        {
            // The box's time stamp and CAN fields are ignored; the local clock at event time is
            // used and no extra info is attached.
            reportReceivedMessage(lastSentAddress, receivedBytes, DateTime.Now,
                null, shouldBeFiltered, null);
        }


        private void drataLinBox_ReadError(object sender, Exception ex)
        {
            // A null exception is the signal that a previous receive error is over, not a new
            // error.
            if (ex == null)
            {
                reportReceiveErrorDone();
                return;
            }

            // Code 601 marks a receive error reported by the box.
            ODXCommException odxEx = new ODXCommException(ODXErrorCategory.RECEIVING, this,
                "DrataLin_KLine0_Driver", 601, "EmpfangsFehler", "Fehler", ex.Message);
            reportReceiveError(odxEx, "Receive");
        }


        /// <summary>
        /// Gibt das für diesen Treiber zu verwendende share-GUI zur Konfiguration zurück
        /// </summary>
        /// <returns> diesen Treiber betreffender ConfigGui </returns>
        public override DriverConfigGUI getConfigGUI()
        {
            DrataLin_ConfigGUI gui = new DrataLin_ConfigGUI();
            // Configures the shared GUI for K-Line; the second argument is true here and false in
            // the CAN driver.
            gui.config("KLine", true);
            return gui;
        }
    }
}
