/*
 * Drives the neutral K-Line mode of a WUSB adapter. An abstract transceiver holds the driver,
 * adapter and device handle, and copies buffers before raising its three events; the neutral
 * subclass implements sending and polling. Callers set FrameType, call transmit, then call receive
 * repeatedly. Each receive polls the adapter once, appends any bytes to rcvBuffer, and reports the
 * collected message once the line has been quiet for the inter-byte time. Silence with an empty
 * buffer yields one null message, and error states set LastReceiveHasError but raise
 * ReceiveStateChanged only when the state differs from the previous poll.
 */
using System;
using System.Windows.Forms;
using AS_Logging;

namespace PelteNix.Drivers
{
  /// <summary>
  /// Base for adapter transceivers: subclasses implement transmit, checkEcho and receive, and pass
  /// results to the protected report methods, which raise the events.
  /// </summary>
  internal abstract class WUSBTransciever
  {
    public delegate void ReceiveStateChangedHandler(string state, string msg);
    public delegate void MessageReceivedHandler(uint address, byte[] bytes, DateTime time);
    public delegate void EchoReceivedHandler(uint address, byte[] bytes, DateTime time, ODXCommException error);

    protected readonly WUSB_Driver wusbDriver;
    protected readonly WUSBAdapter wusbAdapter;
    protected readonly ulong deviceHandle;
    /// <summary>
    /// Read by subclasses in transmit to choose how the outgoing bytes are framed.
    /// </summary>
    protected KLine_Driver.FrameTypes frameType;
    /// <summary>
    /// Cleared at the start of each neutral receive and set again if that poll ends in an error
    /// state.
    /// </summary>
    protected bool lastReceiveHasError;

    public event ReceiveStateChangedHandler ReceiveStateChanged;
    public event MessageReceivedHandler MessageReceived;
    public event EchoReceivedHandler EchoReceived;

    #region Properties

    public virtual KLine_Driver.FrameTypes FrameType
    {
      get { return frameType; }
      set { frameType = value; }
    }

    public bool LastReceiveHasError { get { return lastReceiveHasError; } }

    #endregion

    #region Constructor

    public WUSBTransciever(WUSB_Driver wusbDriver, WUSBAdapter wusbAdapter, ulong deviceHandle)
    {
      this.wusbDriver = wusbDriver;
      this.wusbAdapter = wusbAdapter;
      this.deviceHandle = deviceHandle;
    }

    #endregion

    #region Abstract Methods

    public abstract bool transmit(uint address, byte[] buffer, int offset, int count);
    public abstract void checkEcho(double timeout);
    public abstract void receive();

    #endregion

    protected void reportReceiveStateChanged(string state, string msg)
    {
      if(ReceiveStateChanged != null)
      {
        ReceiveStateChanged(state, msg);
      }
    }

    /// <summary>
    /// Handlers get a fresh array of count bytes taken from offset, so they keep their data after
    /// the caller clears and reuses its buffer. A null buffer instead passes address 0xFFFFFFFF and
    /// null, which the neutral receiver uses to signal silence; offset and count are ignored then.
    /// </summary>
    protected void reportMessageReceived(uint address, byte[] buffer, int offset, int count, DateTime time)
    {
      if(MessageReceived != null)
      {
        if (buffer == null)
        {
          MessageReceived(0xFFFFFFFF, null, time);
        }
        else
        {
          byte[] msgCP = new byte[count];
          Array.Copy(buffer, offset, msgCP, 0, count);

          MessageReceived(address, msgCP, time);
        }
      }
    }

    /// <summary>
    /// Copies like reportMessageReceived but has no null branch, so buffer must be non-null
    /// whenever a handler is attached.
    /// </summary>
    protected void reportEchoReceived(uint address, byte[] buffer, int offset, int count, DateTime time, ODXCommException error)
    {
      if(EchoReceived != null)
      {
        byte[] msgCP = new byte[count];
        Array.Copy(buffer, offset, msgCP, 0, count);

        EchoReceived(address, msgCP, time, error);
      }
    }
  }

  //*****************************************************************************************************

  internal class WUSBTransciever_Neutral : WUSBTransciever
  {
    internal const int RECEIVERTHREAD_MAXINTERBYTETIME = 30; // In [ms], maximum time between 2 bytes of a message; if exceeded, message is "completed" and reported - 30 ms might be lower, but this l be save for any data that comes with added time
    internal const int RECEIVERTHREAD_NULLMSGTIME = 100; // In [ms], time of silence on any K-Line that leads to an NULL-message reported for the wuErrHandler (can report that no ECU is connected)

    #region Properties

    public override KLine_Driver.FrameTypes FrameType
    {
      get { return base.FrameType; }
      set 
      {
        // After switching to StandardFrame, collected bytes are reported with 0xFFFFFFFF until the
        // next transmit sets an address.
        if (value == KLine_Driver.FrameTypes.StandardFrame) lastSentAddress = 0xFFFFFFFF;
        base.FrameType = value;
      }
    }

    #endregion

    /// <summary>
    /// FordODD copies the payload from index 2, so count must be at most 258 for that frame type.
    /// </summary>
    private byte[] txBuffer = new byte[260];
    private WUSBAdapter.NeutralReceiveState currRxState = WUSBAdapter.NeutralReceiveState.NONE;
    private WUSBAdapter.NeutralReceiveState lastRxState = WUSBAdapter.NeutralReceiveState.NONE;

    private byte[] rcvBuffer = new byte[260]; // This buffer is used to collect bytes from the neutral interface until the "response timeout" has elapsed (longest time between 2 response bytes) - this is required to "spy" ECU-responses
    /// <summary>
    /// Number of bytes collected so far; it is also the write offset passed to neutral_RxData.
    /// </summary>
    private int rcvBufferCount;
    /// <summary>
    /// Starts at construction, so the null-message timer already runs before the first byte
    /// arrives.
    /// </summary>
    private DateTime timeLastReceive = DateTime.Now;
    private bool receiverThread_nullMsgReported = false;

    private uint lastSentAddress = 0xFFFFFFFF; // Last K-Line address sent - is reported back if we received a message

    /// <summary>
    /// A tick is 100 ns, so 30 ms is 300,000 ticks; zero or less makes receive report every chunk
    /// at once.
    /// </summary>
    private long receiverThread_maxInterByteTicks = 30 * TimeSpan.TicksPerMillisecond; // 30 ms might be lower, but this l be save for any data that comes with added time
    /// <summary>
    /// 100 ms is 1,000,000 ticks; zero or less disables null messages.
    /// </summary>
    private long receiverThread_nullMsgTicks = 100 * TimeSpan.TicksPerMillisecond;

    #region Constructor

    public WUSBTransciever_Neutral(WUSB_Driver wusbDriver, WUSBAdapter wusbAdapter, ulong deviceHandle)
      : base(wusbDriver, wusbAdapter, deviceHandle)
    {
    }

    #endregion

    #region Req/Resp (transmit and receive)

    public override bool transmit(uint address, byte[] buffer, int offset, int count)
    {
      // Stored before sending, so a failed send or an unknown frame type still changes the address
      // reported with the next response.
      lastSentAddress = address;

      bool success;
      switch (frameType)
      {
        case KLine_Driver.FrameTypes.StandardFrame: // Send without modifications
          success = wusbAdapter.neutral_TxData(deviceHandle, buffer, offset, count);
          break;
        case KLine_Driver.FrameTypes.FordODD:
          // Byte 0 is sent alone at half the baud rate, e.g. 10400 gives 5200 (integer division),
          // then the rate is restored and the second fixed byte plus the payload, count + 1 bytes,
          // go out in one call.
          txBuffer[0] = 0;
          txBuffer[1] = 0x55;
          Array.Copy(buffer, offset, txBuffer, 2, count);

          int baudrate = wusbDriver.Baudrate;
          int wakeupBaudrate = baudrate / 2;

          bool txSuccess = true;

          // With &= every call still runs after a failure, and success is false if any of the four
          // failed.
          txSuccess &= wusbAdapter.neutral_SetBaud(deviceHandle, wakeupBaudrate, WUSBAdapter.NeutralParity.NO_PARITY);
          txSuccess &= wusbAdapter.neutral_TxData(deviceHandle, txBuffer, 0, 1);
          txSuccess &= wusbAdapter.neutral_SetBaud(deviceHandle, baudrate, WUSBAdapter.NeutralParity.NO_PARITY);
          txSuccess &= wusbAdapter.neutral_TxData(deviceHandle, txBuffer, 1, count + 1);

          success = txSuccess;
          break;
        default:
          throw new ODXCommException(ODXErrorCategory.CommFailure, this, "WUSBTransciever_Neutral", 0x065, "Unbekannter FrameTyp", "FrameType", frameType);
      }

      return success;
    }

    public override void checkEcho(double timeout)
    {
      // Echo is ignored for a neutral transceiver
    }

    #endregion

    #region Receive-Method

    public override void receive()
    {
      // Keeps the previous poll's state so reportReceiveError can tell whether it changed.
      lastRxState = currRxState;
      currRxState = WUSBAdapter.NeutralReceiveState.NONE;
      lastReceiveHasError = false;

      int rcvLen = 0;

      try
      {

        WUSBAdapter.NeutralReceiveState rxState;
        // New bytes land behind the ones already collected; a false return becomes DLL_NOK, an
        // exception becomes DLL_ERROR, and rcvLen stays 0 in both cases.
        bool cmdOK = wusbAdapter.neutral_RxData(deviceHandle, rcvBuffer, rcvBufferCount, out rcvLen, out rxState);

        if (cmdOK)
        {
          currRxState = rxState;
        }
        else
        {
          currRxState = WUSBAdapter.NeutralReceiveState.DLL_NOK;
        }
      }
      catch (Exception ex)
      {
        currRxState = WUSBAdapter.NeutralReceiveState.DLL_ERROR;

        reportReceiveError(ex.Message);
      }

      if (rcvLen == 0)
      {
        if (rcvBufferCount > 0)
        {
          DateTime now = DateTime.Now;
          TimeSpan span = now.Subtract(timeLastReceive);
          // Example: last byte at t; a poll at t+10 ms keeps collecting, the first poll at or
          // after t+30 ms reports the whole buffer stamped with time t.
          if (span.Ticks >= receiverThread_maxInterByteTicks)
          {
            // Report message and clear buffer
            reportMessageReceived(lastSentAddress, rcvBuffer, 0, rcvBufferCount, timeLastReceive);
            rcvBufferCount = 0;
          }
        }
        else
        {
          // There is no message on the K-Line - this should also be reported
          if (!receiverThread_nullMsgReported && receiverThread_nullMsgTicks > 0)
          {
            DateTime now = DateTime.Now;
            TimeSpan span = now.Subtract(timeLastReceive);

            // Strictly longer than 100 ms; the flag limits this to one report per quiet period,
            // until a byte arrives again.
            if (span.Ticks > receiverThread_nullMsgTicks)
            {
              // Report message and clear buffer
              reportMessageReceived(0xFFFFFFFF, null, 0, 0, DateTime.Now);
              receiverThread_nullMsgReported = true;
            }
          }
        }
      }
      else
      {
        // Every arrival restarts both the inter-byte and the null-message timers.
        timeLastReceive = DateTime.Now;
        rcvBufferCount += rcvLen;
        receiverThread_nullMsgReported = false;

        // Report immediately if the inter-byte mechanism is disabled (long not greater 0)
        if (receiverThread_maxInterByteTicks <= 0)
        {
          reportMessageReceived(lastSentAddress, rcvBuffer, 0, rcvBufferCount, timeLastReceive);
          rcvBufferCount = 0;
        }
      }

      // Check Rx-State and report
      switch (currRxState)
      {
        // The error is reported first, then the adapter is reset and started again, in that order.
        case WUSBAdapter.NeutralReceiveState.RX_OVERFLOW:
          reportReceiveError(null);
          wusbAdapter.reset(deviceHandle);
          wusbAdapter.start(deviceHandle);
          break;
        case WUSBAdapter.NeutralReceiveState.RX_ERROR:
          reportReceiveError(null);
          break;
        case WUSBAdapter.NeutralReceiveState.NO_ECHO:
          reportReceiveError(null);
          break;
        case WUSBAdapter.NeutralReceiveState.WRONG_ECHO:
          reportReceiveError(null);
          break;
        case WUSBAdapter.NeutralReceiveState.DLL_NOK:
          reportReceiveError(null);
          break;
        case WUSBAdapter.NeutralReceiveState.NONE:
          reportReceiveError(null);
          break;
        // DLL_ERROR was already reported with the exception text in the catch block, so it is not
        // reported again here.
        case WUSBAdapter.NeutralReceiveState.DLL_ERROR:
        case WUSBAdapter.NeutralReceiveState.IDLE:
        case WUSBAdapter.NeutralReceiveState.RXDATA:
          // OK, there was no error
          break;
        default:
          // Any state not listed is reported with a fixed message.
          reportReceiveError("Default-Zweig");
          break;
      }
    }

    /// <summary>
    /// The flag is set on every call, but the event fires only on a change; e.g. RX_ERROR on two
    /// polls in a row sets the flag twice and raises one event.
    /// </summary>
    private void reportReceiveError(string msg)
    {
      lastReceiveHasError = true;
      if (currRxState != lastRxState) reportReceiveStateChanged(currRxState.ToString(), msg);
    }

    #endregion
  }
}
