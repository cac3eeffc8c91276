using Xunit;

namespace WBusData.Tests
{
    /// <summary>
    /// The one W-BUS session of this test project, shared by every test class that names this
    /// collection: the bus layer's ODX system holds its log files for the life of the process, so a
    /// second session in the same process cannot be opened.
    /// </summary>
    [CollectionDefinition("Session")]
    public class SessionCollection : ICollectionFixture<Session>
    {
    }
}
