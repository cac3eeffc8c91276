/*
 * Sends queued services from the service list on a background polling loop.
 * StandardCommunicationStart creates a Polling over this job, which then calls GetResult every
 * Interval. Each call picks at most one entry, in the fixed priority Job, Stop, Diagnostic,
 * Cyclic, and raises the matching send event. StandardCommunicationStop ends the loop and empties
 * the list.
 */
using System;
using System.Collections.Generic;
using Business.Entities;
using PelteNix;
using System.Threading;
using System.Diagnostics;

namespace Business.Jobs
{
    public class CyclicCommunicationJob : AbstractJob, IPoller
    {
        private IPolling pollingComponent;

        /// <summary>
        /// Returns the boxed bool from PlayServiceList: true when an entry was handed on during
        /// this tick.
        /// </summary>
        public object GetResult()
        {
            return PlayServiceList();
        }
        public TimeSpan Interval { get; set; }

        public CyclicCommunicationJob(JobID id)
            : base(id)
        {
            // Default pause of 5 ms between polls.
            Interval = TimeSpan.FromMilliseconds(5);
        }

        #region AbstractJob
        public override void Execute()
        {
            StandardCommunicationStart();
        }

        public override void StopJob()
        {
            StandardCommunicationStop();
            base.StopJob();
        }
        #endregion
        
        #region StandardCommunication

        //Starts the standard read
        public void StandardCommunicationStart()
        {
            // Only one polling loop runs at a time; JobInProgress is cleared first so a stale flag
            // cannot block the first ticks.
            if (pollingComponent == null)
            {
                pollingComponent = new Polling(this);
                this.ServiceList.JobInProgress = false;
                ((Polling)pollingComponent).Start();
            }
        }

        //Stops the standard read and the synchron send
        public void StandardCommunicationStop()
        {
            //Stop Timer for StandardData
            if (pollingComponent != null)
            {
                ((Polling)pollingComponent).Stop();
            }
            // Clearing the reference lets the next start create a new Polling.
            pollingComponent = null;

            //Clear List
            this.ServiceList.RemoveAllSevices();
        }

        private bool PlayServiceList()
        {
            if ((this.ServiceList == null) || (this.ServiceList.Count == 0))
            {
                return false;
            }

            LogEntry logEntry = null;
            //Start jobs first
            logEntry = this.ServiceList.GetNextService(ServiceSendIntervall.Job);
            // While a job is in progress, only further Job entries may go out. Returning here
            // keeps Stop, Diagnostic and Cyclic entries from interleaving with its multiframe
            // telegrams.
            if (this.ServiceList.JobInProgress && (logEntry == null))
            {
                //Job is running so multiframe telegram may not to be send.
                return false;
            }
            if (logEntry == null)
            {
                //Then Stop jobs
                logEntry = this.ServiceList.GetNextService(ServiceSendIntervall.Stop);
            }
            if (logEntry == null)
            {
                //Then Diagnostic jobs
                logEntry = this.ServiceList.GetNextService(ServiceSendIntervall.Diagnostic);
            }
            if (logEntry == null)
            {
                //Then Cyclic jobs
                logEntry = this.ServiceList.GetNextService(ServiceSendIntervall.Cyclic);
            }

            if (logEntry != null)
            {
                //Check if the current job already send something
                if(logEntry.CyclicRunning == true)
                {
                    //Yes->Send free input
                    this.OnTelegrammFreeInputReadyToSend(logEntry);
                }
                else
                {
                    //No-> This is the first time send the job.
                    Stopwatch timer = new Stopwatch();
                    timer.Start();

                    this.OnDiagnosticServiceReadyToSent(logEntry);
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
