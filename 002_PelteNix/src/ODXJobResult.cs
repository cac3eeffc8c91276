/*
 * Gives COM callers the outcome of a job as an error and a tag. It is built either from a
 * JobResult or from an error alone.
 */
using System.Runtime.InteropServices;
using PelteNix.Jobs;

namespace PelteNix
{
    /// <summary>
    /// Ergebnis der Ausführung eines Jobs (ODXCommJob)
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9C1F6E47-2B8A-4D3C-A5E9-7F0B2C6D8A13")]
    public class ODXJobResult : IODXJobResult
    {
        private readonly ODXCommException error;
        private readonly object tag;

        public ODXJobResult(JobResult jobResult)
        {
            this.error = jobResult.Error;
            this.tag = jobResult.Tag;
        }

        /// <summary>
        /// With no JobResult to read, the tag stays null.
        /// </summary>
        public ODXJobResult(ODXCommException error)
        {
            this.error = error;
        }

        public ODXCommException Error { get { return error; } }
        public object Tag { get { return tag; } }
    }
}
