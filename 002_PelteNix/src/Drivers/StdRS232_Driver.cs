#region Using

using System;
using System.IO.Ports;
using AS.Logging;
using PelteNix.Drivers.ConfigGUI;
using PelteNix.Tools;

#endregion

namespace PelteNix.Drivers
{
	/// <summary>
	/// Basis-Analogon-Driver mit RS232
	/// </summary>
	public class StdRS232_Driver : KLineDirect_Driver
	{
		private SerialPort sPort = new SerialPort();

		#region Konstruktor

		/// <summary>
		/// Erzeugt eine neue Driver-Instanz
		/// </summary>
		/// <param name="msgMgr">Message-Manager zum Loggen</param>
		/// <param name="portName">Portname</param>
		public StdRS232_Driver(AsMessageManager msgMgr, String portName) : base(msgMgr, portName)
		{
			StdRS232_Driver_Settings config = StdRS232_Driver_Settings.Default;
			Configurations.LoadConfiguration(config, msgMgr);
			sPort.WriteTimeout = 1000;
			this.kldd_DriverReceiveDelay.V = config.ReceiveDelay;
			this.log(AsMessageCategory.DEBUG_FUNC, "StdRS232_Driver: ReceiveDelay: " + config.ReceiveDelay);
		}

		#endregion


		#region ODX_Driver (Service)

		/// <summary>
		/// Öffnet die Kommunikation
		/// </summary>
		protected override void direct_open()
		{
			sPort.PortName = this.PortName;
			sPort.Open();
		}

		/// <summary>
		/// Schließt die Kommunikation
		/// </summary>
		protected override void direct_close()
		{
			sPort.Close();
		}

		/// <summary>
		/// löscht alle Puffer
		/// </summary>
		protected override void direct_clear()
		{
			int bytesToRead = sPort.BytesToRead;
			if (bytesToRead > 0)
			{
				byte[] inbytes = new byte[bytesToRead];
				sPort.Read(inbytes, 0, bytesToRead);
				this.log(AsMessageCategory.TRAFFIC_IN, "CLEAR-direct: " + Coder.ByteArrayToHexString(inbytes, " "));
			}
			sPort.DiscardInBuffer();
		}

		/// <summary>
		/// sendet Bytes direkt an die Schnittstelle
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="offset"></param>
		/// <param name="count"></param>
		protected override void direct_transmit(byte[] buffer, int offset, int count)
		{
			sPort.Write(buffer, offset, count);
		}

		/// <summary>
		/// gibt die Anzahl der gerade im Empfangspuffer liegenden Bytes zurück
		/// </summary>
		protected override int Direct_BytesToReceive
		{
			get { return sPort.BytesToRead; }
		}

		/// <summary>
		/// Liest Daten direkt von der Schnittstelle
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="offset"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		protected override int direct_receive(byte[] buffer, int offset, int count)
		{
			return sPort.Read(buffer, offset, count);
		}

		/// <summary>
		/// Setzt Parameter für die serielle Schnittstelle
		/// </summary>
		protected override void direct_setPortParams(int baudrate, int databits, char parity, int stopbits)
		{
			sPort.BaudRate = baudrate;
			sPort.DataBits = databits;
			sPort.Parity = CharToParity(parity);
			sPort.StopBits = IntToStopbits(stopbits);
		}

		/// <summary>
		/// gibt an, ob die Kommunikation geöffnet ist
		/// </summary>
		protected override bool getIsOpen()
		{
			return sPort.IsOpen;
		}

		/// <summary>
		/// Gibt die aktuelle Baudrate des Ports an
		/// </summary>
		protected override int getBaudrate()
		{
			return sPort.BaudRate;
		}

		/// <summary>
		/// Setzt die Baudrate des Ports
		/// </summary>
		protected override void setBaudrate(int baudrate)
		{
			lock (receiverLock)
			{
				sPort.BaudRate = baudrate;
			}
		}

		/// <summary>
		/// Gibt die Anzahl der momentan verwendeten Datenbits an
		/// </summary>
		protected override int getDataBits()
		{
			return sPort.DataBits;
		}

		/// <summary>
		/// Legt die Anzahl der Datenbits fest
		/// </summary>
		protected override void setDataBits(int dataBits)
		{
			lock (receiverLock)
			{
				sPort.DataBits = dataBits;
			}
		}

		/// <summary>
		/// Gibt die Paritätseinheit an
		/// </summary>
		protected override char getParity()
		{
			return ParityToChar(sPort.Parity);
		}

		/// <summary>
		/// Setzt die Paritätseinheit
		/// </summary>
		protected override void setParity(char parity)
		{
			Parity parityEnum = CharToParity(parity);
			lock (receiverLock)
			{
				sPort.Parity = parityEnum;
			}
		}

		/// <summary>
		/// Gibt die Anzahl der Stopp-Bits an
		/// </summary>
		protected override int getStopBits()
		{
			return StopbitsToInt(sPort.StopBits);
		}

		/// <summary>
		/// Setzt die Anzahl der Stopp-Bits
		/// </summary>
		protected override void setStopBits(int stopBits)
		{
			StopBits stopBitsEnum = IntToStopbits(stopBits);
			lock (receiverLock)
			{
				sPort.StopBits = stopBitsEnum;
			}
		}

		#region Konvertierungen

		/// <summary>
		/// Konvertiert einen Parity-Char in den .NET-Parity-Datentyp (Parity)
		/// </summary>
		/// <param name="parity"></param>
		/// <returns></returns>
		private static Parity CharToParity(char parity)
		{
			switch (Char.ToUpper(parity))
			{
				case 'N': return System.IO.Ports.Parity.None;
				case 'E': return System.IO.Ports.Parity.Even;
				case 'O': return System.IO.Ports.Parity.Odd;
				case 'S': return System.IO.Ports.Parity.Space;
				case 'M': return System.IO.Ports.Parity.Mark;
				default: throw new Exception("Unbekannte Parität '" + parity + "'");
			}
		}

		/// <summary>
		/// Konvertiert einen .NET-Parity-Datentyp (Parity) in das Char-Äquivalent
		/// </summary>
		/// <param name="parity"></param>
		/// <returns></returns>
		private static char ParityToChar(Parity parity)
		{
			return parity.ToString()[0];
		}

		/// <summary>
		/// Konvertiert einen Integer (0-2) in den .NET-Stopbits-Datentyp (StopBits)
		/// </summary>
		/// <param name="stopbits"></param>
		/// <returns></returns>
		private static StopBits IntToStopbits(int stopbits)
		{
			switch (stopbits)
			{
				case 0: return System.IO.Ports.StopBits.None;
				case 1: return System.IO.Ports.StopBits.One;
				case 2: return System.IO.Ports.StopBits.Two;
				default: throw new Exception("Unbekannte Stopbits '" + stopbits + "'");
			}
		}

		/// <summary>
		/// Konvertiert einen .NET-Stopbits-Datentyp (StopBits) in einen Integer (0-2)
		/// </summary>
		/// <param name="stopbits"></param>
		/// <returns></returns>
		private static int StopbitsToInt(StopBits stopbits)
		{
			switch (stopbits)
			{
				case System.IO.Ports.StopBits.None: return 0;
				case System.IO.Ports.StopBits.One: return 1;
				case System.IO.Ports.StopBits.Two: return 2;
				default: throw new Exception("Unbekannte Stopbits '" + stopbits + "'");
			}
		}

		#endregion

		#endregion

		
		#region GUI

		/// <summary>
		/// Gibt ein an den Driver angepasstes Konfigurations-Steuerelement zurück
		/// </summary>
		/// <returns></returns>
		public override DriverConfigGUI getConfigGUI()
		{
			return new StdRS232_ConfigGUI();
		}

		#endregion
	}
}
