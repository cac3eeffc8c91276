using System;
using System.Collections.Generic;
using AS.Logging;
using PelteNix;

namespace PelteNix.Drivers
{
	/// <summary>
	/// Diese Klasse ermöglicht die Kommunikation mit einer ECU über eine DrataLinBox-Device.
	/// Datenaustausch erfolgt über K- oder L-Leitung.
	/// </summary>
	public class DrataLin_KLineGIL_Driver : KLine_Driver
	{
		#region public member

		public int RS232_HostBaudrate
		{
			get { return drataLinBox.hostBaudrateRS232; }
			set { drataLinBox.hostBaudrateRS232 = value; }
		}

		public int USB_HostBaudrate
		{
			get { return drataLinBox.hostBaudrateUSB; }
			set { drataLinBox.hostBaudrateUSB = value; }
		}

		#endregion

		#region private member

		private DrataLinDriver_v1GIL drataLinBox;

		/// <summary>
		/// These defaults, 2400 baud 8-E-1, apply when the driver is opened before any setter has
		/// been called.
		/// </summary>
		private int baudrate = 2400;
		private int databits = 8;
		private char parity = 'E';
		private int stopbits = 1;
		private FrameTypes frameType;
		private bool isOpen = false;

		private uint lastSentAddress;

		#endregion private member

		#region constructor

		/// <summary>
		/// Initialisierung einer DrataLin-Instanz (DrataLin_KLine_CS)
		/// </summary>
		/// <param name="msgMgr">
		/// Zeiger auf MessageManager für das Logging interner Meldungen
		/// </param>
		/// <param name="portName">
		/// PortName kann entweder als einfache Zahl für DrataLinBox-GDI (USB) oder auch in der Form: "COMxxx:yyyy", wobei xxx für eine COM-Port-Nummer oder LPTx stehen kann und yyyy die Baudrate angibt. Alternativ kann als PortName auch die (String-)Darstellung der zweistelligen Hexadezimalzahl für die RS232-Schnittstelle angegeben werden.
		/// </param>
		public DrataLin_KLineGIL_Driver(AsMessageManager msgMgr, string portName) : base(msgMgr, portName)
		{
			// The event handlers are attached once here and are never detached in this class.
			drataLinBox = new DrataLinDriver_v1GIL(msgMgr);
			drataLinBox.DataReceived += drataLinBox_DataReceived;
			drataLinBox.ReceiveError += drataLinBox_ReadError;
		}

		#endregion constructor

		#region methods overriden

		/// <summary>
		/// (privat) Interne Methode, die beim Öffnen der Drivers aufgerufen wird
		/// </summary>
		protected override void doOpen()
		{
			// A second open is rejected, so the box is never opened twice without a close in
			// between.
			if (isOpen) { throw new Exception("Treiber ist bereits geöffnet"); }
			string portname = null;
			ulong portnum = 0;
			// Any decoding error is rethrown with the original port name prepended. This keeps the
			// failing input visible in the message.
			try { DrataLinTools.DecodePortname(PortName, out portname, out portnum); }
			catch(Exception ex) { throw new Exception("Init (Portname: \"" + PortName + "\"): " + ex.Message); }
			bool isLIN;
			// Only KLine2000 (opened as K-Line) and CPC (opened as LIN) are accepted. Because the
			// field is never assigned in the constructor, it holds the enum's default value until
			// setFrameType is called, and doOpen throws unless that default is one of these two.
			switch(frameType)
			{
				case FrameTypes.KLine2000: { isLIN = false; break; }
				case FrameTypes.CPC: { isLIN = true; break; }
				default: { throw new Exception("FrameType (" + frameType + ") nicht unterstützt"); }
			}
			// DecodePortname yields either a port name or a port number. A non-null name takes
			// precedence, and otherwise the numeric form is used.
			if(portname != null)
			{
				// The LIN open path receives only the baudrate. Data bits, parity and stop bits
				// are used only when opening K-Line.
				if(isLIN) { drataLinBox.openLin(portname, baudrate, false); }
				else { drataLinBox.openKLine(portname, baudrate, databits, parity, stopbits); }
			}
			else
			{
				if(isLIN) { drataLinBox.openLin(portnum, baudrate, false); }
				else { drataLinBox.openKLine(portnum, baudrate, databits, parity, stopbits); }
			}
			// The flag is set only after the open call returned without throwing. A failed open
			// therefore leaves the driver closed and lets doOpen be retried.
			isOpen = true;
			log(AsMessageCategory.INFO, PortName + " mit " + Baudrate + " Baud, " + databits + "-" + parity + "-" + stopbits + " und Frame-Typ " + frameType + " geöffnet");
		}

		/// <summary>
		/// (privat) Interne Methode, die beim Schließen des Drivers aufgerufen wird
		/// </summary>
		protected override void doClose()
		{
			// isOpen is reset only if close() returns normally. If close throws, the driver still
			// reports itself as open.
			drataLinBox.close(); 
			isOpen=false;
			log(AsMessageCategory.INFO, PortName + " geschlossen");
		}

		/// <summary>
		/// (protected) Interne Methode, die beim Senden von Anfragen aufgerufen wird
		/// Überschreibt die entsprechende Methode der Basisklasse Driver_
		/// </summary>
		protected override void doTransmit(uint address, byte[] buffer, int offset, int count, string infoText, List<TrafficInfo> trafficInfos)
		{
			// The message is logged and added to the traffic list before sending, so it still
			// appears if the transmit fails.
			TrafficInfo trafficInfo = reportMessageToTransmit(address, buffer, offset, count, infoText);
			addTrafficInfoToList(trafficInfo, trafficInfos);
			// This address is stored before transmitting, because replies arriving through
			// drataLinBox_DataReceived are reported under it.
			lastSentAddress = address;
			try
			{
				drataLinBox.transmitKLineLin(buffer, offset, count);
			}
			catch(ODXCommException e) { trafficInfo.setError(e); throw; }
			catch(Exception e)
			{
				ODXCommException ex;
				trafficInfo.setError(ex=new ODXCommException(ODXErrorCategory.EXTERN, this, "DrataLin_KLineGIL_Driver", 101, "SendeFehler", "Fehler", e.Message));
				throw ex;
			}
		}

		/// <summary>
		/// (private) Interne Methode, die vom ReceiveThread aufgerufen wird, wenn auf der COM-Schnittstelle Daten empfangen werden
		/// Überschreibt die entsprechende Methode der Basisklasse Driver_
		/// </summary>
		protected override void doReceive(byte[] msgBytes, object additionalInfos)
		{}//not used anymore! (see "drataLinBox_DataReceived")

		/// <summary>
		/// (protected) Interne Methode, die durch doClear() aufgerufen wird
		/// Überschreibt die entsprechende Methode der Basisklasse Driver_
		/// </summary>
		protected override void doClear() {/* Jede Kommunikation wird mit Port-Setup gelöscht, daher nicht nötig. */ }

		/// <summary>
		/// (protected) Interne Methode, die durch sendWakeUp() aufgerufen wird
		/// </summary>
		public override void requestWakeUp()
		{ log(AsMessageCategory.INFO, "\"sendWakeUp()\" ist nicht implementiert"); }
		public override bool WakeUpRequested { get { return false; } }
		public override void revokeWakeUpRequest() { }

		/// <summary>
		/// (protected) Abfrage, ob der Treiber geöffnet ist
		/// </summary>
		protected override bool getIsOpen()
		{ return isOpen; }

		/// <summary>
		/// (protected) Liest die Baudrate aus
		/// </summary>
		protected override int getBaudrate()
		{ return baudrate; }

		/// <summary>
		/// (protected) Setzt die Baudrate
		/// </summary>
		/// <param name="baudrate">Baudrate</param>
		protected override void setBaudrate(int baudrate)
		{
			if(!DrataLinDriver_v1GIL.IsKLineLinBaudrateOK(baudrate))
			{
				throw new Exception("Baudrate " + baudrate + " wird nicht unterstützt");
			}
			if(isOpen)
			{
				log(AsMessageCategory.WARNING, "Setze Baudrate (" + baudrate + ") bei offenem Port...");
				try
				{
					// Every setter passes the complete current configuration, with only its own
					// new value swapped in. A failure here is only logged, and the field below is
					// still updated, so the stored value can differ from what the open port
					// actually uses.
					drataLinBox.changeLINConfig(baudrate, databits, parity, stopbits, frameType);
					log(AsMessageCategory.WARNING, "Setzen der Baudrate bei offenem Port erfolgreich");
				}
				catch(Exception ex) { log(AsMessageCategory.WARNING, "Setzen der Baudrate bei offenem Port nicht erfolgreich: " + ex.Message); }
			}
			// The field is updated even when reconfiguring the open port failed. The next doOpen
			// or changeLINConfig call then applies this value.
			this.baudrate = baudrate;
		}

		/// <summary>
		/// (protected) Liest die Daten-Bits aus
		/// </summary>
		protected override int getDataBits()
		{ return databits; }

		/// <summary>
		/// (protected) Setzt die Daten-Bits
		/// </summary>
		/// <param name="dataBits">Datenbits (7..8)</param>
		protected override void setDataBits(int dataBits)
		{
			if(!DrataLinDriver_v1GIL.IsKLineLinDatabitsOK(dataBits))
			{
				throw new Exception(dataBits + " Daten-Bits werden nicht unterstützt");
			}
			if(isOpen)
			{
				log(AsMessageCategory.WARNING, "Setze Daten-Bits (" + dataBits + ") bei offenem Port...");
				try
				{
					drataLinBox.changeLINConfig(baudrate, dataBits, parity, stopbits, frameType);
					log(AsMessageCategory.WARNING, "Setzen der Daten-Bits bei offenem Port erfolgreich");
				}
				catch(Exception ex) { log(AsMessageCategory.WARNING, "Setzen der Daten-Bits bei offenem Port nicht erfolgreich: " + ex.Message); }
			}
			databits = dataBits;
		}

		/// <summary>
		/// (protected) Liest die Parität aus
		/// </summary>
		protected override char getParity()
		{ return parity; }

		/// <summary>
		/// (protected) Setzt die Parität
		/// </summary>
		/// <param name="parity">'N'=none, 'E'=even, 'O'=odd, 'S'=space, 'M'=mark</param>
		protected override void setParity(char parity)
		{
			if(!DrataLinDriver_v1GIL.IsKLineLinParityOK(parity))
			{
				throw new Exception("Parität '" + parity + "' wird nicht unterstützt");
			}
			if(isOpen)
			{
				log(AsMessageCategory.WARNING, "Setze Parität (" + parity + ") bei offenem Port...");
				try
				{
					drataLinBox.changeLINConfig(baudrate, databits, parity, stopbits, frameType);
					log(AsMessageCategory.WARNING, "Setzen der Parität bei offenem Port erfolgreich");
				}
				catch(Exception ex) { log(AsMessageCategory.WARNING, "Setzen der Parität bei offenem Port nicht erfolgreich: " + ex.Message); }
			}
			this.parity = parity;
		}

		/// <summary>
		/// (protected) Liest die Stop-Bits aus
		/// </summary>
		protected override int getStopBits()
		{ return stopbits; }

		/// <summary>
		/// (protected) Setzt die Stop-Bits
		/// </summary>
		/// <param name="stopBits">Stop-Bits 1..2</param>
		protected override void setStopBits(int stopBits)
		{
			if(!DrataLinDriver_v1GIL.IsKLineLinStopbitsOK(stopBits))
			{
				throw new Exception(stopBits + " Stop-Bits werden nicht unterstützt");
			}
			if(isOpen)
			{
				log(AsMessageCategory.WARNING, "Setze Stop-Bits (" + stopBits + ") bei offenem Port...");
				try
				{
					drataLinBox.changeLINConfig(baudrate, databits, parity, stopBits, frameType);
					log(AsMessageCategory.WARNING, "Setzen der Stop-Bits bei offenem Port erfolgreich");
				}
				catch(Exception ex) { log(AsMessageCategory.WARNING, "Setzen der Stop-Bits bei offenem Port nicht erfolgreich: " + ex.Message); }
			}
			stopbits = stopBits;
		}

		/// <summary>
		/// (protected) Liest die Frame-Typ aus
		/// </summary>
		protected override FrameTypes getFrameType()
		{ return frameType; }

		/// <summary>
		/// (protected) Setzt Frame-Typ
		/// </summary>
		/// <param name="frameType">Frame-Typ</param>
		protected override void setFrameType(FrameTypes frameType)
		{
			// Unlike the other setters, this one neither validates the value nor reconfigures an
			// open port. It takes effect only at the next doOpen.
			this.frameType=frameType; 
		}

		#endregion methods overriden

		#region methods private

		/// <summary>
		/// (private) Event-Handler für empfangene Daten von DrataLinBox
		/// </summary>
		private void drataLinBox_DataReceived(object sender, int time, byte[] receivedBytes, uint canID, bool canExtendedMsgType, bool shouldBeFiltered)
		{
			// Received bytes carry no sender address, so they are reported under the address of
			// the most recent request. If a reply arrives after a newer request was sent, it is
			// attributed to that newer address.
			reportReceivedMessage(lastSentAddress, receivedBytes, DateTime.Now, null, shouldBeFiltered, null);
		}

		/// <summary>
		/// (private) Event-Handler für Fehler beim Empfangen
		/// </summary>
		private void drataLinBox_ReadError(object sender, string errMsg)
		{
			// An empty or null message means a previous receive error has cleared. It ends the
			// error state instead of reporting a new error.
			if(string.IsNullOrEmpty(errMsg)) { reportReceiveErrorDone(); }
			else { reportReceiveError(new ODXCommException(ODXErrorCategory.RECEIVING, this, "DrataLin_LIN_Driver", 601, "EmpfangsFehler", "Fehler", errMsg), "Receive"); }
		}

		#endregion methods private

		#region methods obsolete

		public override ConfigGUI.DriverConfigGUI getConfigGUI()
		{ return null; }

		#endregion methods obsolete

	}

}
