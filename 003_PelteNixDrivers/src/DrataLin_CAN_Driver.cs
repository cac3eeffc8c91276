using System;
using System.Collections.Generic;
using AS.Logging;
using PelteNix;
using PelteNix.Drivers.ConfigGUI;

namespace PelteNix.Drivers
{
    /// <summary>
    /// Klasse zum Verbinden einer seriellen oder USB-Schnittstelle eines PCs zur
    /// DrataLin-Box V1.X mit dem CAN-Bus.
    /// </summary>
    public class DrataLin_CAN_Driver : CAN_Driver
    {
        private DrataLinDriver_v1 drataLinBox;

        /// <summary>
        /// Default CAN bit rate 125000; a setter call before open changes the value open uses.
        /// </summary>
        private int baudrate = 125000;

        private bool isOpen;


        /// <summary>
        /// Gibt die RS232-Baudrate für die Kommunkation zwischen
        /// DrataLinDriver und Host an.
        /// (Die Standardeinstellung kann über Settings.settings geändert werden).
        /// </summary>
        public int RS232_HostBaudrate
        {
            get { return drataLinBox.HostBaudrateRS232; }
            set { drataLinBox.HostBaudrateRS232 = value; }
        }

        /// <summary>
        /// Gibt die USB-Baudrate für die Kommunkation zwischen
        /// DrataLinDriver und Host an.
        /// (Die Standardeinstellung kann über Settings.settings geändert werden).
        /// </summary>
        public int USB_HostBaudrate
        {
            get { return drataLinBox.HostBaudrateUSB; }
            set { drataLinBox.HostBaudrateUSB = value; }
        }


        /// <summary>
        /// Konstruktor für den DrataLin-CAN-Treiber.
        /// </summary>
        /// <param name="msgMgr"> MessageManager zur Anzeige von Statusmeldungen </param>
        /// <param name="portName">
        /// Name des Ports, an dem die DrataLin-Box angeschlossen ist.
        /// </param>
        public DrataLin_CAN_Driver(AsMessageManager msgMgr, string portName)
            : base(msgMgr, portName)
        {
            drataLinBox = new DrataLinDriver_v1(msgMgr);
            drataLinBox.DataReceived += new DrataLinDriver_v1.DataReceivedHandler(drataLinBox_DataReceived);
            drataLinBox.ReceiveError += new DrataLinDriver_v1.ReceiveErrorHandler(drataLinBox_ReadError);
        }


        /// <summary>
        /// Reserviert die Schnittstelle.
        /// </summary>
        protected override void doOpen()
        {
            if (isOpen)
                throw new Exception("Treiber ist bereits geöffnet");

            string serialNrRes = null;
            UInt64 serialNrDec = 0;
            try
            {
                DrataLinTools.DecodePortname(this.PortName, out serialNrRes, out serialNrDec);
            }
            catch (Exception ex)
            {
                throw new Exception("Init (Portname: \"" + this.PortName + "\"): " + ex.Message);
            }
            if (serialNrRes != null)
            {
                // HighspeedInterface picks the high-speed or low-speed CAN interface of the box.
                drataLinBox.openCAN(serialNrRes, HighspeedInterface, baudrate);
            }
            else
            {
                drataLinBox.openCAN(serialNrDec, HighspeedInterface, baudrate);
            }
            // The extended-frame check runs only after the box was opened, so the box is closed
            // again before throwing and the driver stays closed.
            if (ExtendedFrame)
            {
                drataLinBox.close();
                throw new Exception("Extended-Frame wird nicht unterstützt");
            }

            isOpen = true;
            string speed = (HighspeedInterface) ? "Highspeed" : "Lowspeed";
            log(AsMessageCategory.MSG_INFO, PortName + " mit "+ baudrate + " Baud (" + speed + ") geöffnet");
        }


        /// <summary>
        /// Gibt die Schnittstelle wieder frei.
        /// </summary>
        protected override void doClose()
        {
            drataLinBox.close();
            isOpen = false;

            log(AsMessageCategory.MSG_INFO, PortName + " geschlossen");
        }


        /// <summary>
        /// Sendet die angegebenen Bytes.
        /// </summary>
        /// <param name="address">
        /// Die Adresse (11-Bit- oder im ExtendedFrame 29-Bit-CAN-Identifier) an die gesendet wird
        /// bzw. im CAN-Bus enthalten ist.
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
            // A classic CAN frame carries at most 8 data bytes; longer requests are refused before
            // any traffic entry is created.
            if (count > 8)
                throw new ArgumentException("Write: Botschaft darf max. 8 Byte lang sein");

            // Message:
            TrafficInfo msg = reportMessageToTransmit(address, buffer, offset, count, infoText);
            addTrafficInfoToList(msg, trafficInfos);

            try
            {
                // The frame type comes from nextWriteHasExtendedMsgType, not from ExtendedFrame.
                drataLinBox.transmitCan(address, nextWriteHasExtendedMsgType, buffer, offset, count);
            }
            catch (ODXCommException ex)
            {
                msg.setError(ex);
                throw;
            }
            catch (Exception ex)
            {
                ODXCommException busEx = new ODXCommException(ODXErrorCategory.SENDING, this,
                    "DrataLin_CAN_Driver", 101, "SendeFehler", "Fehler", ex.Message);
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
        /// Für den CAN-Bus ist es der Typ (normal oder extended).
        /// </param>
        protected override void doReceive(byte[] msgBytes, object additionalInfos)
        {
            // Empty or null messages leave the last-read frame type unchanged.
            if ((msgBytes == null) || (msgBytes.Length == 0))
                return;
            // Assumes additionalInfos is the ReceivedMsgAdditionalInfo built in
            // drataLinBox_DataReceived; any other type throws InvalidCastException here.
            ReceivedMsgAdditionalInfo info = (ReceivedMsgAdditionalInfo)additionalInfos;
            lastReadWasExtendedMsgType = info.extendedMsgType;
        }


        /// <summary>
        /// Löscht alle Botschaften im Receive- bzw. Sendepuffer des Kommunikationsgerätes.
        /// </summary>
        protected override void doClear()
        {
            // nicht mit DrataLin möglich
        }


        /// <summary>
        /// Setzt einen Empfangsfilter für CAN-Botschaften.
        /// </summary>
        /// <param name="minCANID"> kleinster CAN-ID für den Empfangsfilter </param>
        /// <param name="maxCANID"> größter CAN-ID für den Empfangsfilter </param>
        protected override void doSetMsgFilter(uint minCANID, uint maxCANID)
        {
            // The filter is passed through unchanged, with no check that minCANID is not above
            // maxCANID.
            drataLinBox.setCANMsgFilter(minCANID, maxCANID);
        }


        /// <summary>
        /// Setzt den Empfangsfilter für CAN-Botschaften zurück.
        /// </summary>
        protected override void doResetMsgFilter()
        {
            drataLinBox.resetCANMsgFilter();
        }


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
        /// <returns>Baudrate bzw. Bitrate bei der CAN-Kommunikation</returns>
        protected override int getBaudrate()
        {
            return baudrate;
        }


        /// <summary>
        /// Setzt die verwendete Baudrate bzw. Bitrate für die CAN-Kommunikation.
        /// </summary>
        /// <param name="baudrate"> Baudrate bzw. Bitrate bei der zu verwendenden Kommunikation </param>
        protected override void setBaudrate(int baudrate)
        {
            if (!DrataLinDriver_v1.IsCanBaudrateOK(baudrate))
                throw new Exception("Baudrate " + baudrate + " wird nicht unterstützt");

            if (isOpen)
            {
                log(AsMessageCategory.MSG_DEBUG, "Setze Baudrate (" + baudrate + ") bei offenem Port...");
                try
                {
                    // Only the bit rate is changed live; the current HighspeedInterface value is
                    // passed along again.
                    drataLinBox.changeConfigCAN(HighspeedInterface, baudrate);
                    log(AsMessageCategory.MSG_DEBUG, "Setzen der Baudrate bei offenem Port erfolgreich");
                }
                catch (Exception ex)
                {
                    // As in open, a failed live change is logged only and the new value is still
                    // stored.
                    log(AsMessageCategory.MSG_DEBUG, 
                        "Setzen der Baudrate bei offenem Port nicht erfolgreich: " + ex.Message);
                }
            }
            this.baudrate = baudrate;
        }


        private void drataLinBox_DataReceived(object sender, DateTime time, byte[] receivedBytes,
            uint address, string errMsg, bool canExtendedMsgType, bool shouldBeFiltered)
        {
            ODXCommException odxEx = null;
            // A non-empty error text still delivers the received bytes, with the error attached to
            // the same message instead of a separate error report.
            if (!string.IsNullOrEmpty(errMsg))
            {
                // Code 602 separates errors that arrive with a message from code 601 errors
                // without one.
                odxEx = new ODXCommException(ODXErrorCategory.RECEIVING, this,
                    "DrataLin_CAN_Driver", 602, "EmpfangsFehler", "Fehler", errMsg);
            }
            reportReceivedMessage(address, receivedBytes, time,
                new ReceivedMsgAdditionalInfo(canExtendedMsgType), shouldBeFiltered, odxEx);
        }


        private void drataLinBox_ReadError(object sender, string errMsg)
        {
            // Null or empty error text means the earlier receive error has cleared.
            if (string.IsNullOrEmpty(errMsg))
            {
                reportReceiveErrorDone();
                return;
            }

            ODXCommException odxEx = new ODXCommException(ODXErrorCategory.RECEIVING, this,
                "DrataLin_CAN_Driver", 601, "EmpfangsFehler", "Fehler", errMsg);
            reportReceiveError(odxEx, "Receive");
        }


        /// <summary>
        /// Gibt das für diesen Treiber zu verwendende share-GUI zur Konfiguration zurück
        /// </summary>
        /// <returns> diesen Treiber betreffender ConfigGui </returns>
        public override DriverConfigGUI getConfigGUI()
        {
            DrataLin_ConfigGUI gui = new DrataLin_ConfigGUI();
            gui.config("CAN", false);
            return gui;
        }
    }
}
