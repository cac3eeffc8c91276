/*
 * Implements a placeholder protocol that has no driver. Activation, sending and receiving throw,
 * while deactivation, clearing and session reset do nothing. Only setDeviceCode changes state: it
 * stores the code and resets the protocol.
 */
using PelteNix.Drivers;
using PelteNix.ODXData;

namespace PelteNix.Protocols
{
    internal class Dummy_Protocol : ComProtocol
    {
        public override ComDriver Driver
        {
            // Always null, since there is no driver.
            get { return null; }
        }

        /// <exception cref="ODXCommException"/>
        public Dummy_Protocol
            (AS.Logging.AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer,
            string deviceCode)
            : base(msgMgr, diagLayer, deviceCode)
        {
        }

        #region Operationen

        /// <exception cref="ODXCommException"/>
        public override bool activate(int msWaitForReady)
        {
            // Throws a plain exception, so the protocol can never become active.
            throw new System.Exception("Das Dummy-Protokoll kann nicht aktiviert werden.");
        }

        /// <exception cref="ODXCommException"/>
        public override void deactivate()
        {
        }

        /// <exception cref="ODXCommException"/>
        public override ODXTransceiveResult transceive
            (byte[] request, int reqIndex, int reqLength,
            bool expectResponse, bool noFrame,
            uint sourceAddress, uint targetAddress)
        {
            throw new System.Exception("Das Dummy-Protokoll kann nichts senden.");
        }

        /// <exception cref="ODXCommException"/>
        public override ODXReceiveResult receive(bool noFrame)
        {
            throw new System.Exception("Das Dummy-Protokoll kann nichts empfangen.");
        }

        #endregion Operationen

        #region Driver-Konfiguration

        /// <inheritdoc/>
        public override void clear(bool bufferOnly = false)
        { }

        #endregion Driver-Konfiguration

        #region sonstige Operationen

        /// <inheritdoc/>
        public override void resetDiagSession()
        { }

        /// <exception cref="ODXCommException"/>
        public override void setDeviceCode(string deviceCode)
        {
            // Stores the new code and then calls reset.
            this.deviceCode = deviceCode;
            this.reset();
        }

        #endregion sonstige Operationen
    }
}
