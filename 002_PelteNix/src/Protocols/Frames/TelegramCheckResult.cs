/*
 * Declares the three outcomes of a telegram check: OK, ignore, error.
 */
using PelteNix.Drivers;

namespace PelteNix.Protocols.Frames
{
    public enum TelegramCheckResult { OK, IGNORE, ERROR }
}
