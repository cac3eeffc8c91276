/*
 * Carries a CronusAbortCode as event data; the value is set once in the constructor and is
 * read-only after that.
 */
namespace Business.Entities
{
    using System;

    public class CronusAbortEventArgs : EventArgs
    {
        private readonly CronusAbortCode value;

        public CronusAbortCode Value
        {
            get
            {
                return this.value;
            }
        }

        public CronusAbortEventArgs(CronusAbortCode value)
        {
            this.value = value;
        }
    }
}
