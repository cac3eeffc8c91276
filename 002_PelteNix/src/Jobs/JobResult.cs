using PelteNix.ODXData;

namespace PelteNix.Jobs
{
    /// <summary>
    /// Rückgabewert von ComJob.execute
    /// </summary>
    public class JobResult
    {
        /// <summary>
        /// Errorcode, der bei der Jobausführung aufgetreten ist
        /// </summary>
        public ODXCommException Error { get; set; }

        /// <summary>
        /// verkettete jobs haben zugriff auf das tag des vorherigen jobs
        /// </summary>
        public object Tag { get; set; }
    }
}
