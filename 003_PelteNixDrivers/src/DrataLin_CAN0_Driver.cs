/*
 * Adapts a DrataLinDriver_v0 box to the CAN_Driver base class. The constructor creates the box and
 * subscribes to its receive and error events. doOpen decodes the port name and opens the box
 * either by port name or by port number. doTransmit records each frame as traffic before handing
 * it to the box. Incoming frames arrive only through the DataReceived event, which wraps the
 * extended-frame flag in ReceivedMsgAdditionalInfo; doReceive later reads that flag back into
 * lastReadWasExtendedMsgType. The baud rate is only stored locally and passed to the box in
 * doOpen, so setBaudrate does not reach a port that is already open.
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
	public class DrataLin_CAN0_Driver : CAN_Driver
	{
		/// <summary>
		/// Every hardware access in this class goes through this box.
		/// </summary>
		private DrataLinDriver_v0 drataLinBox;

		public int RS232_HostBaudrate
		{
			get
			{
				return drataLinBox.hostBaudrateRS232;
			}
			set
			{
				drataLinBox.hostBaudrateRS232 = value;
			}
		}
		public int USB_HostBaudrate
		{
			get
			{
				return drataLinBox.hostBaudrateUSB;
			}
			set
			{
				drataLinBox.hostBaudrateUSB = value;
			}
		}

		/// <summary>
		/// Stays at 125000 until setBaudrate is called; it is read only when doOpen opens the box.
		/// </summary>
		private int baudrate = 125000;

		/// <summary>
		/// Becomes true only after the box has opened and the frame-type check has passed, so a
		/// failed doOpen leaves it false.
		/// </summary>
		private bool isOpen = false;

		public DrataLin_CAN0_Driver(AsMessageManager msgMgr, string portName)
			: base(msgMgr, portName)
		{
			#region Initialisiere DrataLinDriver_v0

			drataLinBox = new DrataLinDriver_v0(msgMgr);

			drataLinBox.DataReceived += new DrataLinDriver_v0.DataReceivedHandler(drataLinBox_DataReceived);
			drataLinBox.ReceiveError += new DrataLinDriver_v0.ReceiveErrorHandler(drataLinBox_ReadError);

			#endregion
		}

		protected override void doOpen()
		{
			if (isOpen) { throw new Exception("Treiber ist bereits geöffnet"); }

			string comPort;
			UInt64 comPortNr;

			// DecodePortname yields either a port name (comPort not null) or a port number. A
			// decoding error is rethrown as a plain Exception whose message is prefixed with the
			// port name.
			try { DrataLinTools.DecodePortname(PortName, out comPort, out comPortNr); }
			catch (Exception exp) { throw new Exception("Init (Portname: \"" + PortName + "\"): " + exp.Message); }

			// Port öffnen
			if (comPort != null)
				drataLinBox.openCAN(comPort, HighspeedInterface, baudrate);
			else drataLinBox.openCAN(comPortNr, HighspeedInterface, baudrate);

			// This check runs after the box is already open, so the box is closed again before
			// throwing, and isOpen stays false.
			if (ExtendedFrame)
			{
				drataLinBox.close();

				throw new Exception("Extended-Frame wird nicht unterstützt");
			}

			isOpen = true;

			string is_or_ls = HighspeedInterface ? "Highspeed" : "Lowspeed";
			log(AsMessageCategory.INFO, PortName + " mit " + Baudrate + " Baud (" + is_or_ls + ") geöffnet");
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
			// CAN payloads are limited to 8 bytes; this check runs before the traffic report, so
			// an oversized frame never appears as traffic.
			if (count > 8)
				throw new ArgumentException("Write: Botschaft darf max. 8 Byte lang sein");

			// The traffic entry is created before sending so that a send failure can be attached
			// to it with setError.
			TrafficInfo ti = reportMessageToTransmit(address, buffer, offset, count, infoText);
			addTrafficInfoToList(ti, trafficInfos);

			try
			{
				drataLinBox.transmitCAN(address, nextWriteHasExtendedMsgType, buffer, offset, count);
			}
			catch (ODXCommException oce)
			{
				ti.setError(oce);
				throw;
			}
			catch (Exception exp)
			{
				// An ODXCommException from the box is rethrown unchanged. Any other exception is
				// wrapped as EXTERN with code 101, and the wrapper is both stored on the traffic
				// entry and thrown.
				ODXCommException odxCommExp = new ODXCommException(ODXErrorCategory.EXTERN, this,
					"DrataLin_CAN0_Driver", 101, "SendeFehler", "Fehler", exp.Message);
				ti.setError(odxCommExp);
				throw odxCommExp;
			}
		}

		protected override void doReceive(byte[] msgBytes, object additionalInfos)
		{
			if (msgBytes == null || msgBytes.Length == 0) { return; }

			// Hauptkontext !
			// Typ der letzten empfangenen Nachricht extrahieren
			ReceivedMsgAdditionalInfo aisRead = (ReceivedMsgAdditionalInfo)additionalInfos;

			// The cast expects the ReceivedMsgAdditionalInfo created in drataLinBox_DataReceived;
			// any other object type would throw InvalidCastException.
			lastReadWasExtendedMsgType = aisRead.extendedMsgType;
		}

		protected override void doClear()
		{ /* muss bei diesem Treiber nichts gemacht werden, da dieser
		   * kein "doRead()" macht (wird nur vom Event genutzt) */ }

		protected override void doSetMsgFilter(uint minCANID, uint maxCANID)
		{
			drataLinBox.setCANMsgFilter(minCANID, maxCANID);
		}

		protected override void doResetMsgFilter()
		{
			drataLinBox.resetCANMsgFilter();
		}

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
			// Unsupported rates are rejected before the field changes, so the old rate remains in
			// effect.
			if (!DrataLinDriver_v0.IsCANBaudrateOK(baudrate))
				throw new Exception("Baudrate " + baudrate + " wird nicht unterstützt");

			this.baudrate = baudrate;
		}

		private void drataLinBox_DataReceived(object sender, int time, byte[] receivedBytes, uint canID,
			bool canExtendedMsgType, bool shouldBeFiltered)
		{
			// The timestamp is taken when this handler runs, not from the box's time argument.
			reportReceivedMessage(canID, receivedBytes, DateTime.Now, new ReceivedMsgAdditionalInfo(canExtendedMsgType),
				shouldBeFiltered, null);
		}
		private void drataLinBox_ReadError(object sender, Exception ex)
		{
			// A null exception means the error state has ended. Otherwise the exception is wrapped
			// as RECEIVING with code 601.
			if (ex == null)
				reportReceiveErrorDone();
			else reportReceiveError(new ODXCommException(ODXErrorCategory.RECEIVING, this,
					"DrataLin_CAN0_Driver", 601, "EmpfangsFehler", "Fehler", ex.Message), "Receive");
		}

		public override DriverConfigGUI getConfigGUI()
		{
			DrataLin_ConfigGUI cg = new DrataLin_ConfigGUI();
			cg.config("CAN", true);
			return cg;
		}
	}
}
