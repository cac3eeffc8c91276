using Protocol.WBUS;
using Tests;

namespace WBusData.Tests
{
    /// <summary>The host's set-up with communication started and the W-BUS session open, shared by the tests that use it.</summary>
    public sealed class Session : WBusHost
    {
        public readonly WTT_WBUSJob WBus;

        public Session()
        {
            Communication.ActivateCommunication();
            WBus = RunSession(out bool wrongVersion);
        }
    }
}
