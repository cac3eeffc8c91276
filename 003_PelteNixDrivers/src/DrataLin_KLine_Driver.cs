/*
 * Adapts a DrataLinDriver_v1 box to the KLine_Driver base class. Depending on the frame type, it
 * runs the line as K-Line (FourteenAndEight, with data bits, parity and stop bits) or as LIN. The
 * constructor wires five box events and the two bus-arbiter settings. doOpen chooses LIN or K-Line
 * and sets a fixed no-response timeout derived from the baud rate. Every serial setter validates
 * its value, pushes it to an open box through changeConfigLIN or changeConfigKLine (where failures
 * are only logged), and then stores the value. Received data is reported under the address of the
 * last transmitted message, while echoes keep the address the box reports.
 */
using System;
using System.Collections.Generic;
using PelteNix;
using PelteNix.Tools;
using PelteNix.Drivers;
using PelteNix.Drivers.ConfigGUI;
using System.IO.Ports;
using AS.Logging;

namespace PelteNix.Drivers
{
	public class DrataLin_KLine_Driver : KLine_Driver
	{
		private DrataLinDriver_v1 drataLinBox;

		/// <summary>
		/// These three properties pass straight through to the box; this class keeps no copy of
		/// their values.
		/// </summary>
		public int NoResponseMessageTimeout
		{
			get
			{
				return drataLinBox.NoResponseTimeout;
			}
			set
			{
				drataLinBox.NoResponseTimeout = value;
			}
		}
		public int RS232_HostBaudrate
		{
			get
			{
				return drataLinBox.HostBaudrateRS232;
			}
			set
			{
				drataLinBox.HostBaudrateRS232 = value;
			}
		}
		public int USB_HostBaudrate
		{
			get
			{
				return drataLinBox.HostBaudrateUSB;
			}
			set
			{
				drataLinBox.HostBaudrateUSB = value;
			}
		}

		/// <summary>
		/// Starts at the enum's default value. doOpen fails in checkFrameType unless the value is
		/// FourteenAndEight or LIN.
		/// </summary>
		private FrameTypes frameType;

		/// <summary>
		/// Default line settings are 2400 baud, 8-E-1. The box receives them in doOpen and again
		/// whenever a setter runs while the port is open.
		/// </summary>
		private int baudrate = 2400;
		private int databits = 8;
		private char parity = 'E';
		private int stopbits = 1;

		private bool isOpen = false;
		/// <summary>
		/// Set on every transmit and used as the address for all received data, because
		/// transmitKLineLin is given only bytes.
		/// </summary>
		private UInt32 lastSentAddress;

		public DrataLin_KLine_Driver(AsMessageManager msgMgr, string portName)
			: base(msgMgr, portName)
		{
			#region Initialisiere DrataLinDriver_v1

			drataLinBox = new DrataLinDriver_v1(msgMgr);

			drataLinBox.DataReceived += new DrataLinDriver_v1.DataReceivedHandler(drataLinBox_DataReceived);
			drataLinBox.ReceiveError += new DrataLinDriver_v1.ReceiveErrorHandler(drataLinBox_ReadError);
			drataLinBox.EchoReceived += new DrataLinDriver_v1.EchoReceivedHandler(drataLinBox_EchoReceived);
			drataLinBox.NoResponseMessagePending += new EventHandler(drataLinBox_NoResponseMessagePending);
			drataLinBox.NoResponseMessageReceived += new EventHandler(drataLinBox_NoResponseMessageReceived);

			// The current value is copied once here so the box starts with it; the ValueChanged
			// handler forwards later changes.
			kld_BusArbiter_IdleTime.ValueChanged += new EventHandler(kld_BusArbiter_IdleTime_ValueChanged);
			drataLinBox.BusArbiter_IdleTime = kld_BusArbiter_IdleTime.V;

			kld_BusArbiter_Timeout.ValueChanged += new EventHandler(kld_BusArbiter_Timeout_ValueChanged);
			drataLinBox.BusArbiter_Timeout = kld_BusArbiter_Timeout.V;

			#endregion

			// Beim LIN-Treiber (Frame-Typ) kann der Bus-Manager kein Echo generieren
			config_DriverSendsNoResponseMessage();
		}

		protected override void doOpen()
		{
			if (isOpen) { throw new Exception("Treiber ist bereits geöffnet"); }

			string comPort;
			UInt64 comPortNr;

			try { DrataLinTools.DecodePortname(PortName, out comPort, out comPortNr); }
			catch (Exception exp) { throw new Exception("Init (Portname: \"" + PortName + "\"): " + exp.Message); }

			// An unsupported frame type throws here, before the port is touched. For LIN, the
			// fixed timeout below is ceil(10000/baud); at 2400 baud that is 10000/2400 = 4.17,
			// which rounds up to 5. K-Line uses 0.
			bool frameType_LIN = checkFrameType(frameType);

			// Es muss noch das Echo der Nachricht abgewartet werden -> Länge berechnen
			// Echo-Zeit für LIN-Frames: 10000/Baud-Rate[s] (da 1.Startbit/LIN-Sync 5 Bits lang und Rest 10 Bits lang)
			if (frameType_LIN) // LIN-Echo
				config_DriverSendsNoResponseMessage(Convert.ToInt32(Math.Ceiling(10000d / Convert.ToDouble(baudrate))));
			else config_DriverSendsNoResponseMessage(0);

			// Port öffnen
			if (comPort != null)
			{
				// The LIN open takes only the baud rate; data bits, parity and stop bits are used
				// only by the K-Line open.
				if (frameType_LIN)
					drataLinBox.openLIN(comPort, baudrate, false);
				else drataLinBox.openKLine(comPort, baudrate, databits, parity, stopbits);
			}
			else
			{
				if (frameType_LIN)
					drataLinBox.openLIN(comPortNr, baudrate, false);
				else drataLinBox.openKLine(comPortNr, baudrate, databits, parity, stopbits);
			}

			// If an open call throws, isOpen stays false, but the no-response timeout configured
			// above is kept.
			isOpen = true;

			log(AsMessageCategory.INFO, PortName + " mit " + Baudrate + " Baud, " + databits +
				"-" + parity + "-" + stopbits + " und Frame-Typ " + frameType + " geöffnet");
		}

		protected override void doClose()
		{
			drataLinBox.close();

			isOpen = false;

			log(AsMessageCategory.INFO, PortName + " geschlossen");
		}

		protected override void doTransmit(UInt32 address, byte[] buffer, int offset, int count,
			string infoText, List<TrafficInfo> trafficInfos)
		{
			TrafficInfo ti = reportMessageToTransmit(address, buffer, offset, count, infoText);
			addTrafficInfoToList(ti, trafficInfos);

			// Stored before sending, so it changes even when the transmit fails.
			lastSentAddress = address;

			try
			{
				drataLinBox.transmitKLineLin(buffer, offset, count);
			}
			catch (ODXCommException oce)
			{
				ti.setError(oce);
				throw;
			}
			catch (Exception exp)
			{
				ODXCommException odxCommExp = new ODXCommException(ODXErrorCategory.EXTERN, this,
					"DrataLin_KLine_Driver", 101, "SendeFehler", "Fehler", exp.Message);
				ti.setError(odxCommExp);
				throw odxCommExp;
			}
		}

		protected override void doReceive(byte[] msgBytes, object additionalInfos)
		{ /* wird nur vom Empfangs-Event genutzt */ }

		protected override void doClear()
		{ /* muss bei diesem Treiber nichts gemacht werden, da dieser
		   * kein "doReceive()" macht (wird nur vom Event genutzt) */ }

		public override void requestWakeUp()
		{
			// The wake-up is recorded as traffic before the request goes to the box.
			reportTraffic(DateTime.Now, TrafficType.WakeUp, "WakeUp", null);

			drataLinBox.requestWakeUp();
		}
		/// <summary>
		/// The request is passed to the box at once in requestWakeUp, so this class keeps no
		/// pending wake-up state to report or revoke.
		/// </summary>
		public override bool WakeUpRequested { get { return false; } }
		public override void revokeWakeUpRequest() { }

		protected override bool getIsOpen()
		{
			return isOpen;
		}

		protected override int getBaudrate()
		{
			return baudrate;
		}

		protected override void setBaudrate(int baudrate)
		{
			if (!DrataLinDriver_v1.IsKLineLinBaudrateOK(baudrate))
				throw new Exception("Baudrate " + baudrate + " wird nicht unterstützt");

			// On an open port the new rate is pushed to the box. A failure is only logged at
			// DEBUG1, and the new value is stored below either way.
			if (isOpen)
			{
				// Hat sich die Baud-Rate geändert -> muss dem Low-Level-Treiber mitgeteilt werden
				bool frameType_LIN = checkFrameType(frameType);

				log(AsMessageCategory.DEBUG1, "Setze Baudrate (" + baudrate + ") bei offenem Port...");

				try
				{
					// For LIN the echo timeout is recalculated for the new rate; at 19200 baud,
					// 10000/19200 = 0.52, which rounds up to 1.
					if (frameType_LIN)
					{
						// Alle Parameter für LIN-Protokoll auslesen und setzen
						config_DriverSendsNoResponseMessage(Convert.ToInt32(Math.Ceiling(10000d / Convert.ToDouble(baudrate))));

						drataLinBox.changeConfigLIN(baudrate, false);
					}
					else
						drataLinBox.changeConfigKLine(baudrate, databits, parity, stopbits);

					log(AsMessageCategory.DEBUG1, "Setzen der Baudrate bei offenem Port erfolgreich");
				}
				catch (Exception exp)
				{
					log(AsMessageCategory.DEBUG1, "Setzen der Baudrate bei offenem Port nicht erfolgreich: " + exp.Message);
				}
			}

			this.baudrate = baudrate;
		}

		protected override int getDataBits()
		{
			return databits;
		}

		protected override void setDataBits(int dataBits)
		{
			if (!DrataLinDriver_v1.IsKLineLinDatabitsOK(dataBits))
				throw new Exception(dataBits + " Daten-Bits werden nicht unterstützt");

			if (isOpen)
			{
				bool frameType_LIN = checkFrameType(frameType);

				// LIN ignores data bits, so an open LIN port is not reconfigured. The stored value
				// still changes and takes effect at the next K-Line open or frame-type switch.
				if (!frameType_LIN)
				{
					// Hat sich die Daten-Bit-Anzahl geändert -> muss dem Low-Level-Treiber mitgeteilt werden
					log(AsMessageCategory.DEBUG1, "Setze Daten-Bits (" + dataBits + ") bei offenem Port...");

					try
					{
						// The new dataBits is passed together with the stored values, because the
						// field is not updated until after this call.
						drataLinBox.changeConfigKLine(baudrate, dataBits, parity, stopbits);
						log(AsMessageCategory.DEBUG1, "Setzen der Daten-Bits bei offenem Port erfolgreich");
					}
					catch (Exception exp)
					{
						log(AsMessageCategory.DEBUG1, "Setzen der Daten-Bits bei offenem Port nicht erfolgreich: " + exp.Message);
					}
				}
			}

			databits = dataBits;
		}

		protected override char getParity()
		{
			return parity;
		}

		protected override void setParity(char parity)
		{
			if (!DrataLinDriver_v1.IsKLineLinParityOK(parity))
				throw new Exception("Parität '" + parity + "' wird nicht unterstützt");

			if (isOpen)
			{
				bool frameType_LIN = checkFrameType(frameType);

				// As with data bits, only K-Line uses parity, so an open LIN port is left
				// unchanged.
				if (!frameType_LIN)
				{
					// Hat sich Parität oder Stop-Bits geändert -> muss dem Low-Level-Treiber mitgeteilt werden
					log(AsMessageCategory.DEBUG1, "Setze Parität (" + parity + ") bei offenem Port...");

					try
					{
						// Here, parity is the parameter that carries the new value and shadows the
						// field.
						drataLinBox.changeConfigKLine(baudrate, databits, parity, stopbits);
						log(AsMessageCategory.DEBUG1, "Setzen der Parität bei offenem Port erfolgreich");
					}
					catch (Exception exp)
					{
						log(AsMessageCategory.DEBUG1, "Setzen der Parität bei offenem Port nicht erfolgreich: " + exp.Message);
					}
				}
			}

			this.parity = parity;
		}

		protected override int getStopBits()
		{
			return stopbits;
		}

		protected override void setStopBits(int stopBits)
		{
			if (!DrataLinDriver_v1.IsKLineLinStopbitsOK(stopBits))
				throw new Exception(stopBits + " Stop-Bits werden nicht unterstützt");

			if (isOpen)
			{
				bool frameType_LIN = checkFrameType(frameType);

				if (!frameType_LIN)
				{
					// Hat sich Stop-Bit-Anzahl geändert -> muss dem Low-Level-Treiber mitgeteilt werden
					log(AsMessageCategory.DEBUG1, "Setze Stop-Bits (" + stopBits + ") bei offenem Port...");

					try
					{
						// stopBits is the new value from the parameter; the other settings come
						// from the fields.
						drataLinBox.changeConfigKLine(baudrate, databits, parity, stopBits);
						log(AsMessageCategory.DEBUG1, "Setzen der Stop-Bits bei offenem Port erfolgreich");
					}
					catch (Exception exp)
					{
						log(AsMessageCategory.DEBUG1, "Setzen der Stop-Bits bei offenem Port nicht erfolgreich: " + exp.Message);
					}
				}
			}

			this.stopbits = stopBits;
		}

		protected override FrameTypes getFrameType()
		{
			return frameType;
		}

		protected override void setFrameType(FrameTypes frameType)
		{
			// Auf Unterstützung prüfen
			bool frameType_LIN = checkFrameType(frameType);

			if (isOpen)
			{
				// Hat sich der Frame-Typ geändert -> muss dem Low-Level-Treiber mitgeteilt werden
				log(AsMessageCategory.DEBUG1, "Setze Frame-Typ (" + frameType + ") bei offenem Port...");

				try
				{
					// When switching types, the echo timeout and the box configuration are set
					// together to match the new type, and the current line settings are reused.
					if (frameType_LIN)
					{
						config_DriverSendsNoResponseMessage(Convert.ToInt32(Math.Ceiling(10000d / Convert.ToDouble(baudrate))));
						drataLinBox.changeConfigLIN(baudrate, false);
					}
					else
					{
						config_DriverSendsNoResponseMessage(0);
						drataLinBox.changeConfigKLine(baudrate, databits, parity, stopbits);
					}

					log(AsMessageCategory.DEBUG1, "Setzen des Frame-Typs bei offenem Port erfolgreich");
				}
				catch (Exception exp)
				{
					log(AsMessageCategory.DEBUG1, "Setzen des Frame-Typs bei offenem Port nicht erfolgreich: " + exp.Message);
				}
			}

			this.frameType = frameType;
		}

		/// <summary>
		/// Maps FourteenAndEight to K-Line (false) and LIN to true; any other value throws.
		/// </summary>
		private bool checkFrameType(FrameTypes frameType)
		{
			switch (frameType)
			{
				case FrameTypes.FourteenAndEight: return false;
				case FrameTypes.LIN: return true;
				default: throw new Exception("FrameType (" + frameType + ") nicht unterstützt");
			}
		}

		private void drataLinBox_DataReceived(object sender, DateTime time, byte[] receivedBytes, uint address, string errMsg,
			bool canExtendedMsgType, bool shouldBeFiltered)
		{
			ODXCommException oce = null;

			// A non-empty errMsg is attached as RECEIVING with code 602, but the data is still
			// reported. It uses the box's timestamp and lastSentAddress, not the event's address.
			if (!String.IsNullOrEmpty(errMsg))
				oce = new ODXCommException(ODXErrorCategory.RECEIVING, this,
					"DrataLin_KLine_Driver", 602, "EmpfangsFehler", "Fehler", errMsg);

			reportReceivedMessage(lastSentAddress, receivedBytes, time, null, shouldBeFiltered, oce);
		}
		private void drataLinBox_ReadError(object sender, string errMsg)
		{
			// A null or empty message means the error state has ended; otherwise the message is
			// wrapped as RECEIVING with code 601.
			if (String.IsNullOrEmpty(errMsg))
				reportReceiveErrorDone();
			else reportReceiveError(new ODXCommException(ODXErrorCategory.RECEIVING, this,
					"DrataLin_KLine_Driver", 601, "EmpfangsFehler", "Fehler", errMsg), "Receive");
		}
		private void drataLinBox_EchoReceived(object sender, DateTime time, byte[] echoBytes, uint address, string echoErrMsg)
		{
			ODXCommException oce = null;

			// Echo errors use EXTERN with code 555, and unlike received data the echo keeps the
			// address the box reports.
			if (!String.IsNullOrEmpty(echoErrMsg))
				oce = new ODXCommException(ODXErrorCategory.EXTERN, this,
					"DrataLin_KLine_Driver", 555, "EchoFehler", "Fehler", echoErrMsg);

			reportReceivedEcho(address, echoBytes, time, oce);
		}
		/// <summary>
		/// These two handlers pass the box's no-response notifications to the base class unchanged.
		/// </summary>
		private void drataLinBox_NoResponseMessagePending(object sender, EventArgs e)
		{
			noResponseMessage_pending();
		}
		private void drataLinBox_NoResponseMessageReceived(object sender, EventArgs e)
		{
			noResponseMessge_received();
		}

		/// <summary>
		/// Der Treiber meldet ausbleibende Antworten selbst; die Wartezeit (ms, 0 = keine feste) wird fest vorgegeben.
		/// </summary>
		private void config_DriverSendsNoResponseMessage(int fixTimeout)
		{
			// The parameterless overload runs first, and then the fixed timeout is written.
			config_DriverSendsNoResponseMessage();
			drv_NoResponseMessage_FixTimeout.V = fixTimeout;
		}

		/// <summary>
		/// These handlers copy a changed arbiter setting into the box, whether or not the port is
		/// open.
		/// </summary>
		private void kld_BusArbiter_IdleTime_ValueChanged(object sender, EventArgs e)
		{
			drataLinBox.BusArbiter_IdleTime = kld_BusArbiter_IdleTime.V;
		}
		private void kld_BusArbiter_Timeout_ValueChanged(object sender, EventArgs e)
		{
			drataLinBox.BusArbiter_Timeout = kld_BusArbiter_Timeout.V;
		}

		public override DriverConfigGUI getConfigGUI()
		{
			DrataLin_ConfigGUI cg = new DrataLin_ConfigGUI();
			// Compared with the CAN driver, only the bus name and the flag passed to config
			// differ.
			cg.config("KLine", false);
			return cg;
		}
	}
}
