/*
 * Unlocks and locks the heater's protected services (mode 47). Activate turns an id into an
 * eight-byte key with the dongle's crypto library and sends it, and Deactivate sends the lock
 * request. Answers come back through the two checkers registered by service name, and each checker
 * raises the matching success or failure event.
 */
namespace Protocol.WBUS
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using Business.Entities;
    using Business.Jobs;
    using Business.MultiLanguage;
    using Crypto;
    using Protocol.WBUS.Properties;

    /// <summary>
    /// Security Access Mode (mode 47): unlocks the protected services of the heater with a key
    /// made by the dongle's crypto library, and locks them again.
    /// </summary>
    public class SecurityAccessModeJob : AbstractJob, ISecurityAccessModeJob
    {
        /// <summary>
        /// Kept from Activate so the success event can hand the same id back.
        /// </summary>
        private string authentificationId = string.Empty;

        public event EventHandler SAMNotActivated;
        public event EventHandler SAMNotDeactivated;
        public event EventHandler SAMDeactivated;
        public event EventHandler<StringEventArgs> SAMActivated;

        public SecurityAccessModeJob(JobID id)
            : base(id)
        {
            Actions = new Dictionary<string, Action<LogEntry>>
            {
                { Translate.GetRes(() => Resource_ODX_Database.SERVICE_SAM_aktivieren), CheckActivate },
                { Translate.GetRes(() => Resource_ODX_Database.SERVICE_SAM_deaktivieren), CheckDeactivate },
            };
        }

        /// <summary>
        /// True when the heater's services are to be used under the Security Access Mode.
        /// </summary>
        public bool IsSAMModeActivate
        {
            // Read from the user settings on every access, so a changed setting applies to the
            // next job run.
            get { return GlobalDataProvider.Instance.UserSettings.CommunicationSettings.IsSAM; }
        }

        /// <summary>
        /// Encrypts the id with the dongle and sends the key; without a dongle SAM is not activated.
        /// </summary>
        public void Activate(string id = "")
        {
            authentificationId = id ?? string.Empty;
            byte[] block = new byte[8];
            // Up to eight ASCII characters of the id fill the block and the remaining bytes stay
            // zero. For example, a ten-character id uses only its first eight characters.
            Encoding.ASCII.GetBytes(authentificationId, 0, Math.Min(authentificationId.Length, block.Length), block, 0);
            byte[] key = new byte[block.Length];
            CryptoLib.CryptoLibStatus status;
            try
            {
                status = CryptoLib.CryptoLib_Encrypt(block, key);
            }
            catch (Exception)
            {
                // Any exception from the crypto library is treated like a missing dongle.
                status = CryptoLib.CryptoLibStatus.DongleNichtGefunden;
            }

            // Without the dongle no request is sent. A request that cannot be queued is reported
            // the same way.
            if (status != CryptoLib.CryptoLibStatus.DongleGefunden
                || !AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode47.CreateLogEntrySAMActivate(key)))
            {
                Raise(SAMNotActivated);
            }
        }

        public void Deactivate()
        {
            if (!AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode47.CreateLogEntrySAMDeactivate()))
            {
                Raise(SAMNotDeactivated);
            }
        }

        private void CheckActivate(LogEntry logEntry)
        {
            if (IsPositive(logEntry))
            {
                // Success carries the id that the key was made from.
                if (SAMActivated != null)
                    SAMActivated(this, new StringEventArgs(authentificationId));
            }
            else
            {
                Raise(SAMNotActivated);
            }
        }

        private void CheckDeactivate(LogEntry logEntry)
        {
            Raise(IsPositive(logEntry) ? SAMDeactivated : SAMNotDeactivated);
        }

        private static bool IsPositive(LogEntry logEntry)
        {
            // Only Negative, NegativeResponse and NAK count as refusal; any other type, Error and
            // TimeOut included, counts as success.
            switch (logEntry.ProtocolType)
            {
                case ProtocolServiceType.Negative:
                case ProtocolServiceType.NegativeResponse:
                case ProtocolServiceType.NAK:
                    return false;
                default:
                    return true;
            }
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
