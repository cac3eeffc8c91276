/*
 * Event data the ASAM communication raises towards the services.
 */
using static PelteNix.ODXData.ODXDatabase;

namespace Business.Entities
{
    /// <summary>
    /// Each class here wraps a single value in ContainerEventArgs.Value; this one carries the
    /// DbReadResult of reading an ODX database.
    /// </summary>
    public class ASAMDatabaseErrorsEventArgs : ContainerEventArgs<DbReadResult>
    {
        public ASAMDatabaseErrorsEventArgs(DbReadResult readResult) : base(readResult) { }
    }

    public class PlayerStateEventArgs : ContainerEventArgs<PlayerState>
    {
        public PlayerStateEventArgs(PlayerState playerState) : base(playerState) { }
    }

    public class StatusBarTextChangedEventArgs : ContainerEventArgs<string>
    {
        public StatusBarTextChangedEventArgs(string text) : base(text) { }
    }

    /// <summary>
    /// Value is the position given to the constructor, as an int.
    /// </summary>
    public class DiagnosticServiceHandledEventArgs : ContainerEventArgs<int>
    {
        public DiagnosticServiceHandledEventArgs(int position) : base(position) { }
    }
}
