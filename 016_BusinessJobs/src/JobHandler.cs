/*
 * Keeps the live jobs, at most one per ID or type, wires their events and relays speed and
 * protocol-layer changes outward. The constructor creates the shared service list and the cyclic
 * job. The handler forwards the cyclic job's send requests, and SetCommunicationState starts or
 * stops that job. A communication error from the service list forces a stop. Received services are
 * routed to the matching job on tasks, and a count of responses to LastServiceForInit decides when
 * every job gets OnInitComplete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using PelteNix.ODXData;

namespace Business.Jobs
{
    public class JobHandler : IDisposable
    {
        /// <summary>
        /// Counts responses to LastServiceForInit seen so far; it goes back to zero once it reaches
        /// LastServiceForInitCount.
        /// </summary>
        int serviceCount;
        CyclicCommunicationJob cyclicJob;
        PlayerState _communicationState;
        /// <summary>
        /// Short name of the service whose responses mark initialisation as complete; empty means
        /// no initialisation is pending, and it is compared after trimming.
        /// </summary>
        public string LastServiceForInit { get; set; }
        /// <summary>
        /// Number of such responses needed before OnInitComplete; the default is one.
        /// </summary>
        public int LastServiceForInitCount { get; set; }


        public JobHandler()
        {
            this.AvailableServices = new Dictionary<string, ODXDiagnosticService>();
            LastServiceForInit = string.Empty;
            LastServiceForInitCount = 1;
            this.ServiceList = new DeviceServiceList();
            // The cyclic job is created through AddJob so it is wired and listed like any other
            // job; it is the only job whose send requests this handler relays.
            cyclicJob = this.AddJob(JobID.COMMUNICATION_CYCLIC) as CyclicCommunicationJob;
            cyclicJob.DiagnosticServiceReadyToSent += new EventHandler<DiagnosticServiceEventArgs>(JobDiagnosticServiceReadyToSent);
            cyclicJob.TelegrammFreeInputReadyToSent += new EventHandler<TelegrammFreeInputEventArgs>(JobTelegrammFreeInputReadyToSent);
            // A communication error from the service list stops communication and is raised again
            // as CommunicationError.
            this.ServiceList.CommunicationError += new EventHandler<StringEventArgs>(ServiceListCommunicationError);
        }

        
        /// <summary>
        /// Takes the delegate by ref because delegates are immutable: += builds a new delegate, and
        /// only by ref does that replace the caller's field, so replies reach
        /// JobHandlerDiagnosticServiceReceived.
        /// </summary>
        public void AddDiagnosticServiceReceivedHandler(ref EventHandler<DiagnosticServiceEventArgs> eventHandler)
        {
            eventHandler += JobHandlerDiagnosticServiceReceived;
        }

        void ServiceListCommunicationError(object sender, StringEventArgs e)
        {
            // Stops cyclic sending before reporting, so subscribers already see the stopped state.
            this.SetCommunicationState(PlayerState.Stop);
            OnCommunicationError(e);
        }

        private void OnCommunicationError(StringEventArgs e)
        {
            if (this.CommunicationError == null)
                return;

            this.CommunicationError.Invoke(this, e);
        }

        public event EventHandler<DiagnosticServiceEventArgs> DiagnosticServiceReadyToSent;
        public event EventHandler<BaudrateEventArgs> BaudrateChanged;
        public event EventHandler<IntEventArgs> DiagnosticLayerChanged;
        public event EventHandler<TelegrammFreeInputEventArgs> TelegrammFreeInputReadyToSent;


        public event EventHandler CommunicationStopped;
        public event EventHandler CommunicationStarted;

        public event EventHandler<StringEventArgs> CommunicationError;
        public event EventHandler<StringEventArgs> ProtocolError;

        /// <summary>
        /// Shared by all jobs; they queue into it through AbstractJob.ServiceList.
        /// </summary>
        public DeviceServiceList ServiceList{get;set;}


        protected readonly List<AbstractJob> ListOfCurrentJobs = new List<AbstractJob>();
        public virtual AbstractJob AddJob(JobID id)
        {

            // An existing job with the same ID is reused and logged instead of a second one being
            // created.
            AbstractJob tempJob = ListOfCurrentJobs.Find(j => j.ID.Equals(id) || j.GetType().Equals(id.GetType()));
            if (tempJob != null)
            {
                GlobalDataProvider.Instance.AddLogMessage(this, LoggingCategory.JobHandler, string.Format("Job \"{0}\" (GUID: {1}) schon vorhanden. Es wird der Job mit der GUID: {2} verwendet. Anzahl: {3}", tempJob.GetType().Name, id, tempJob.JobGUID, ListOfCurrentJobs.Count));
                return tempJob;
            }
            // Only COMMUNICATION_CYCLIC is built here.
            switch (id)
            {
                case JobID.COMMUNICATION_CYCLIC:
                    {
                        tempJob = new CyclicCommunicationJob(id);
                        break;
                    }
                default:
                    break;
            }
            // An ID this handler does not build gives no job.
            if (tempJob == null)
                return null;
            // Setting the handler raises the job's JobHandlerAdded; the JobFinished subscription
            // lets the handler drop the job when it ends.
            tempJob.mJobHandler = this;
            tempJob.JobFinished += JobJobFinished;
            tempJob.BaudrateChanged += JobBaudrateChanged;
            tempJob.DiagnosticLayerChanged += JobDiagnosticLayerChanged;
            ListOfCurrentJobs.Add(tempJob);

            GlobalDataProvider.Instance.AddLogMessage(this, LoggingCategory.JobHandler, string.Format("Job \"{0}\" (GUID: {1}) hinzugefügt.Anzahl: {2}",
                                                                                                                  tempJob.GetType().Name,
                                                                                                                  tempJob.ID,
                                                                                                                  this.ListOfCurrentJobs.Count));
            return tempJob;
        }

        /// <summary>
        /// Detaches the first job with this ID without raising JobFinished; clearing mJobHandler
        /// raises its JobHandlerAdded again and leaves its ServiceList null. Unknown IDs are
        /// ignored.
        /// </summary>
        public void RemoveJob(JobID job)
        {
            AbstractJob removeJob = this.ListOfCurrentJobs.FirstOrDefault(a => a.ID == job);
            if (removeJob != null)
            {
                removeJob.mJobHandler = null;
                removeJob.JobFinished -= JobJobFinished;
                removeJob.BaudrateChanged -= JobBaudrateChanged;
                removeJob.DiagnosticLayerChanged -= JobDiagnosticLayerChanged;
                this.ListOfCurrentJobs.Remove(removeJob);
            }
        }

        /// <summary>
        /// A job that equals, or has the same concrete type as, one already held is not added; the
        /// held job is returned instead, so callers must use the return value. Null returns null.
        /// </summary>
        public AbstractJob AddJob(AbstractJob job)
        {
            if (job == null)
                return null;
            AbstractJob tempJob = ListOfCurrentJobs.Find(j => j.Equals(job) || j.GetType().Equals(job.GetType()));
            if (tempJob != null)
            {
                GlobalDataProvider.Instance.AddLogMessage(this, LoggingCategory.JobHandler, string.Format("Job \"{0}\" (GUID: {1}) schon vorhanden. Es wird der Job mit der GUID: {2} verwendet. Anzahl: {3}", job.GetType().Name, job.JobGUID, tempJob.JobGUID, ListOfCurrentJobs.Count));
                return tempJob;
            }

            job.mJobHandler = this;
            job.JobFinished += JobJobFinished;
            job.BaudrateChanged += JobBaudrateChanged;
            job.DiagnosticLayerChanged += JobDiagnosticLayerChanged;
            ListOfCurrentJobs.Add(job);

            GlobalDataProvider.Instance.AddLogMessage(this, LoggingCategory.JobHandler, string.Format("Job \"{0}\" (GUID: {1}) hinzugefügt.Anzahl: {2}",
                                                                                                                  job.GetType().Name,
                                                                                                                  job.JobGUID,
                                                                                                                  this.ListOfCurrentJobs.Count));
            return job;
        }

        protected void JobBaudrateChanged(object sender, BaudrateEventArgs e)
        {
            if (BaudrateChanged != null)
                BaudrateChanged(sender, e);
        }

        protected void JobDiagnosticLayerChanged(object sender, IntEventArgs e)
        {
            if (DiagnosticLayerChanged != null)
                DiagnosticLayerChanged(sender, e);
        }

        protected void JobProtocolError(object sender, StringEventArgs e)
        {
           
        }

        /// <summary>
        /// Both send relays replace the job with the handler as sender.
        /// </summary>
        protected void JobTelegrammFreeInputReadyToSent(object sender, TelegrammFreeInputEventArgs e)
        {
            if (TelegrammFreeInputReadyToSent != null)
                TelegrammFreeInputReadyToSent(this, e);
        }

        protected void JobDiagnosticServiceReadyToSent(object sender, DiagnosticServiceEventArgs e)
        {
            if (DiagnosticServiceReadyToSent != null)
                DiagnosticServiceReadyToSent(this, e);
        }
        
        /// <summary>
        /// Undoes the wiring from AddJob and drops the finishing job; unlike RemoveJob, it leaves
        /// the job's mJobHandler set. The sender must be an AbstractJob.
        /// </summary>
        protected void JobJobFinished(object sender, EventArgs e)
        {
            ((AbstractJob)sender).BaudrateChanged -= JobBaudrateChanged;
            ((AbstractJob)sender).DiagnosticLayerChanged -= JobDiagnosticLayerChanged;
            ((AbstractJob)sender).JobFinished -= JobJobFinished;
            ListOfCurrentJobs.Remove((AbstractJob)sender);
            GlobalDataProvider.Instance.AddLogMessage(this, LoggingCategory.JobHandler, string.Format("Job \"{0}\" (GUID: {1}) entfernt. Jobanzahl: {2}",
                                       ((AbstractJob)sender).GetType().Name,
                                       ((AbstractJob)sender).JobGUID,
                                       this.ListOfCurrentJobs.Count));

        }

        /// <summary>
        /// These three broadcast to every live job in list order.
        /// </summary>
        protected void OnServiceFeedback(string feedback)
        {
            ListOfCurrentJobs.ForEach(j => j.OnServiceFeedback(feedback));
        }

        protected void OnInitComplete()
        {
            ListOfCurrentJobs.ForEach(j => j.OnInitComplete());
        }

        protected void OnServiceChanged()
        {
            ListOfCurrentJobs.ForEach(j => j.OnServiceChanged());
        }
   

        /// <summary>
        /// Routes a received service to the first listed job whose ID or GUID matches, so an
        /// earlier job with the same JobID wins over one with the matching GUID. Unmatched services
        /// are only logged.
        /// </summary>
        void JobHandlerDiagnosticServiceReceived(object sender, DiagnosticServiceEventArgs e)
        {
            AbstractJob jobFound;
            jobFound = ListOfCurrentJobs.Find(job => (job.ID == e.DiagnosticService.JobID) || (job.JobGUID == e.DiagnosticService.JobGUID)); 
            if (jobFound == null)
            {
                GlobalDataProvider.Instance.AddLogMessage(this, LoggingCategory.Warning, string.Format("Servcie {0} konnte nicht verarbeitet werden (JobGUID: {1}).", e.DiagnosticService.ServiceName, e.DiagnosticService.JobGUID.ToString()));
                return;
            }

            // Interpretation runs as a task; ContinueWith then starts a second task, whether the
            // first ended normally or faulted, which does the init bookkeeping and
            // OnServiceChanged.
            CultureTask.StartNew(() => jobFound.InterpreteService(e.DiagnosticService))
                       .ContinueWith(a=> CultureTask.StartNew(() => 
                            {
                                  // Only a RESPONSE to LastServiceForInit counts toward
                                  // initialisation. With LastServiceForInitCount 3, the third such
                                  // response resets the counter, clears LastServiceForInit and
                                  // calls OnInitComplete on all jobs. After that, services give no
                                  // more feedback.
                                  if(LastServiceForInit.Trim().Equals(e.DiagnosticService.ServiceShortName.Trim()) && e.DiagnosticService.ProtocolType == ProtocolServiceType.RESPONSE)
                                  {
                                      if(this.LastServiceForInitCount == ++serviceCount)
                                      {
                                          serviceCount = 0;
                                          LastServiceForInit = string.Empty;
                                          OnInitComplete();
                                      }
                                  }
                                  else if(!string.IsNullOrEmpty(LastServiceForInit))
                                  {
                                      // While an init service is still awaited, every other
                                      // service is reported as feedback: two spaces, then the
                                      // message for protocol errors and information, or otherwise
                                      // the service name.
                                      OnServiceFeedback(string.Format("  {0}", ((e.DiagnosticService.ProtocolType == ProtocolServiceType.PROTOCOL_ERROR) || (e.DiagnosticService.ProtocolType == ProtocolServiceType.PROTOCOL_INFORMATION)) ? e.DiagnosticService.Message : e.DiagnosticService.ServiceName));
                                  }
                                 // Runs after every answer, whether or not it was counted; the bus
                                 // layer's report of the telegram it sent (Data) is no answer.
                                 if (e.DiagnosticService.ProtocolType != ProtocolServiceType.Data)
                                     OnServiceChanged();
                            })); 
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        bool disposed = false;
        /// <summary>
        /// Disposing asks every job to stop through StopJob, which raises each job's JobFinished.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // A stopped job leaves the list through JobFinished, so a copy is walked.
                    ListOfCurrentJobs.ToList().ForEach(job => job.StopJob());
                }
            }
        }

        /// <summary>
        /// Exact key lookup by short name; a null dictionary means no service is available.
        /// </summary>
        public bool DiagServiceAvailible(string DiagService)
        {
            if (this.AvailableServices == null)
                return false;
            return AvailableServices.ContainsKey(DiagService);
        }


        public Dictionary<string, ODXDiagnosticService> AvailableServices { get; set; }

        public PlayerState CommunicationState
        {
            get
            { 
                return _communicationState;
            }
            private set
            {
                _communicationState = value;
            }
        }

        /// <summary>
        /// The state is stored before acting. Pause and Stop act the same on the cyclic job and
        /// both raise CommunicationStopped, so they differ only in the stored CommunicationState.
        /// Any other value is only stored.
        /// </summary>
        public void SetCommunicationState(PlayerState playerState)
        {
            this.CommunicationState = playerState;
            switch (playerState)
            {
                case PlayerState.Start:
                    {
                        this.cyclicJob.StandardCommunicationStart();
                        OnCommunicationStarted();
                        break;
                    }
                case PlayerState.Stop:
                    {
                        this.cyclicJob.StandardCommunicationStop();
                        OnCommunicationStopped();
                        break;
                    }
                case PlayerState.Pause:
                    {
                        this.cyclicJob.StandardCommunicationStop();
                        OnCommunicationStopped();
                        break;
                    }
            }
        }

        

 
        private void OnCommunicationStopped()
        {
            if (this.CommunicationStopped == null)
                return;
            this.CommunicationStopped.Invoke(this, new EventArgs());
        }

        private void OnCommunicationStarted()
        {
            if (this.CommunicationStarted == null)
                return;
            this.CommunicationStarted.Invoke(this, new EventArgs());
        }

        public ProtocolType ProtocolType { get; set; }

        /// <summary>
        /// Returns the first job with this ID, or null.
        /// </summary>
        internal AbstractJob GetJob(JobID jobID)
        {
            return this.ListOfCurrentJobs.Find(j => j.ID == jobID);
        }
    }
}
