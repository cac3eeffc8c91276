using System;
using System.Threading;
using AS_Logging;
#if WindowsCE
using Microsoft.WindowsCE.Forms;
#endif
using PelteNix;
using PelteNix.Tools;

namespace PelteNix.Drivers
{
	/// <summary>
	/// Kapselt alle WUSB-Adapter-Funktionen, die für die Datenübertragung (Tx und Rx) gebraucht werden.
	/// Die eigentlichen Transmit-Funktionen sind allerdings in WUSB_Driver bzw. in WUSBAdapter angesiedelt,
	/// da jeder Adapter-DLL-Aufruf anschließend zum WUSB_Driver weitergeleitet wird, denn vom WUSB_Driver aus 
	/// erfolgt die Weiterleitung der Daten an die ODX_Api, die wiederum die Daten verteilt (an die entsprechenden
	/// ODX_Channel-Objekte).
	/// </summary>
	internal class WUSBTransciever_WBus : WUSBTransciever
	{
		#region Member (private)

		private enum EchoCheckResult
		{
			NONE,
			OK,
			NO_ECHO,
			WRONG_ECHO
		}

		/// <summary>
		/// letztes Echo speichern für spätere Fehlerauswertung
		/// </summary>
		private byte[] echoCheckBuffer = new byte[260];

		/// <summary>
		/// Anzahl der Bytes in 'echoCheckBuffer'
		/// </summary>
		private int echoCheckBufCount = 0;

		/// <summary>
		/// Ergebnis der Prüfung auf das Echo
		/// </summary>
		private EchoCheckResult echoCheckResult = EchoCheckResult.NONE;

		/// <summary>
		/// Letztes empfangenes Echo.
		/// </summary>
		private byte[] echoLastReceived = new byte[260];

		/// <summary>
		/// Anzahl der Bytes, im 'echoLastReceived'
		/// </summary>
		private int echoLastReceivedCount = 0;

		/// <summary>
		/// Aktueller Empfangsstatus (aktualisiert bei jedem Empfang).
		/// </summary>
		private WUSBAdapter.WBusReceiveState currRxState = WUSBAdapter.WBusReceiveState.NONE;

		/// <summary>
		/// Letzter Empfangsstatus zur Protokollierung.
		/// </summary>
		private WUSBAdapter.WBusReceiveState lastRxState = WUSBAdapter.WBusReceiveState.NONE;

		/// <summary>
		/// Empfangspuffer für Daten, die von der DLL gelesen werden
		/// </summary>
		/// <remarks>
		/// Achtung: es müssen 260 Bytes sein, damit die Adapter-DLL passt, 
		/// alles andere belügt die DLL und führt zu absturzgefährdeten Zuständen!
		/// </remarks>
		private byte[] rcvBuffer = new byte[260];

		#endregion

		#region Konstruktion / Destruktion

		public WUSBTransciever_WBus(WUSB_Driver wusbDriver, WUSBAdapter wusbAdapter, ulong deviceHandle)
			: base(wusbDriver, wusbAdapter, deviceHandle)
		{
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// Im WBus-Betrieb ist nur der FrameType RAW zulässig.
		/// </summary>
		public override KLine_Driver.FrameTypes FrameType
		{
			get
			{
				return base.FrameType;
			}
			set
			{
				if (value != KLine_Driver.FrameTypes.RAW)
					throw new ArgumentException("Im WBus-Mode ist nur FrameType RAW möglich.");
			}
		}

		#endregion

		#region Senden und Empfangen

		public override bool transmit(UInt32 address, byte[] buffer, int offset, int count)
		{
			Array.Copy(buffer, offset, echoCheckBuffer, 0, count);
			echoCheckBufCount = count;
			echoCheckResult = EchoCheckResult.NONE;
			return wusbAdapter.wbus_TxData(deviceHandle, buffer, offset, count);
		}

		public override void checkEcho(double timeout)
		{
			DateTime start = DateTime.Now;

			while (echoCheckResult == EchoCheckResult.NONE && DateTime.Now.Subtract(start).TotalMilliseconds < timeout)
				Thread.Sleep(10);

			echoCheckBufCount = 0;

			switch (echoCheckResult)
			{
				case EchoCheckResult.NO_ECHO:
					throw new ODXCommException(ODXErrorCategory.TRANSM, this, nameof(WUSBTransciever_WBus), 102, "kein Echo");
				case EchoCheckResult.NONE:
					throw new ODXCommException(ODXErrorCategory.TRANSM, this, nameof(WUSBTransciever_WBus), 103, "kein Ergebnis bei der Echo-Prüfung");
				case EchoCheckResult.WRONG_ECHO:
					throw new ODXCommException(ODXErrorCategory.TRANSM, this, nameof(WUSBTransciever_WBus), 104, "EchoFehler",
						"ReceivedEcho", Coder.ByteArrayToHexString(echoLastReceived, 0, echoLastReceivedCount, " "));
				case EchoCheckResult.OK:
					break;
				default:
					throw new ODXCommException(ODXErrorCategory.TRANSM, this, nameof(WUSBTransciever_WBus), 105, "unbekanntes Ergebnis der Echo-Prüfung",
						"Ergebnis", echoCheckResult);
			}
		}

		/// <summary>
		/// Nimmt eine Nachricht vom Adapter entgegen (sofern vorhanden) und reicht sie weiter an sämtliche Empfänger in der Message-Warteschlange.
		/// Dabei wird der in der Nachricht mitgesendete Adapter-Status-Code ausgewertet und im Fehlerfall der DLL-Reset ausgelöst.
		/// Beim echten Empfang wird hierbei ein GIS-Event ausgelöst (transparente Specials sowie Raw-Kommunikation), nicht jedoch beim 
		/// Echo, denn das Echo wird nur intern in den jeweiligen Transmit-Funktionen verwendet.
		/// </summary>
		public override void receive()
		{
			lastRxState = currRxState;
			currRxState = WUSBAdapter.WBusReceiveState.NONE;
			lastReceiveHasError = false;

			int rcvBytes = 0;

			try
			{
				WUSBAdapter.WBusReceiveState rxState;

				if (wusbAdapter.wbus_RxData(deviceHandle, rcvBuffer, 0, out rcvBytes, out rxState))
				{
					currRxState = rxState;
				}
				else
					currRxState = WUSBAdapter.WBusReceiveState.DLL_NOK;
			}
			catch (Exception ex)
			{
				currRxState = WUSBAdapter.WBusReceiveState.DLL_ERROR;
				reportReceiveError(ex.Message);
			}

			switch (currRxState)
			{
				case WUSBAdapter.WBusReceiveState.READ_OK:
					if (rcvBytes > 0)
					{
						echoLastReceivedCount = Math.Min(rcvBytes, echoLastReceived.Length);
						Array.Copy(rcvBuffer, 0, echoLastReceived, 0, echoLastReceivedCount);

						if (echoCheckBufCount > 0 && echoCheckResult == EchoCheckResult.NONE && echoLastReceivedCount == echoCheckBufCount)
						{
							if (ByteArrayTools.CompareByteArrays(echoLastReceived, 0, echoCheckBuffer, 0, echoLastReceivedCount) == 0)
							{
								reportEchoReceived(0, echoLastReceived, 0, echoLastReceivedCount, DateTime.Now, null);
								echoCheckResult = EchoCheckResult.OK;
							}
							else
							{
								reportEchoReceived(0, echoLastReceived, 0, echoLastReceivedCount, DateTime.Now,
									new ODXCommException(ODXErrorCategory.TRANSM, this, nameof(WUSBTransciever_WBus), 213, "EchoFehler",
										"ExpectedEcho", Coder.ByteArrayToHexString(echoCheckBuffer, 0, echoLastReceivedCount, " ")));
								echoCheckResult = EchoCheckResult.WRONG_ECHO;
							}
						}
					}
					break;

				case WUSBAdapter.WBusReceiveState.READ_ERROR:
					if (rcvBytes > 0)
					{
						reportMessageReceived(0, rcvBuffer, 0, rcvBytes, DateTime.Now);
					}
					break;

				case WUSBAdapter.WBusReceiveState.TIMEOUT_ACK:
					reportReceiveError(null);
					wusbAdapter.reset(deviceHandle);
					wusbAdapter.start(deviceHandle);
					break;

				case WUSBAdapter.WBusReceiveState.TIMEOUT_RX:
					reportReceiveError(null);
					break;

				case WUSBAdapter.WBusReceiveState.ERROR_RX:
					reportReceiveError(null);
					break;

				case WUSBAdapter.WBusReceiveState.ERROR_OTHER:
					if (echoCheckBufCount > 0 && echoCheckResult == EchoCheckResult.NONE)
						echoCheckResult = EchoCheckResult.NO_ECHO;
					break;

				case WUSBAdapter.WBusReceiveState.TIMEOUT_TX:
					if (echoCheckBufCount > 0 && echoCheckResult == EchoCheckResult.NONE)
						echoCheckResult = EchoCheckResult.WRONG_ECHO;
					break;

				case WUSBAdapter.WBusReceiveState.DLL_NOK:
					reportReceiveError(null);
					break;

				case WUSBAdapter.WBusReceiveState.MODE_UNKNOWN:
					reportReceiveError(null);
					break;

				case WUSBAdapter.WBusReceiveState.STOP:
					reportReceiveError(null);
					wusbAdapter.start(deviceHandle);
					break;

				case WUSBAdapter.WBusReceiveState.ACK_OK:
				case WUSBAdapter.WBusReceiveState.START:
				case WUSBAdapter.WBusReceiveState.DLL_ERROR:
					break;

				case WUSBAdapter.WBusReceiveState.ERROR_STUCK:
					reportReceiveError(null);
					wusbAdapter.reset(deviceHandle);
					wusbAdapter.start(deviceHandle);
					break;

				case WUSBAdapter.WBusReceiveState.ACK_NOK:
					reportReceiveError(null);
					wusbAdapter.reset(deviceHandle);
					wusbAdapter.start(deviceHandle);
					break;

				case WUSBAdapter.WBusReceiveState.NONE:
					reportReceiveError(null);
					break;

				default:
					reportReceiveError("Default-Zweig");
					break;
			}
		}

    private void reportReceiveError(string msg)
    {
      lastReceiveHasError = true;
      if (currRxState != lastRxState)
      {
        reportReceiveStateChanged(currRxState.ToString(), msg);
      }
    }

		#endregion
	}

}
