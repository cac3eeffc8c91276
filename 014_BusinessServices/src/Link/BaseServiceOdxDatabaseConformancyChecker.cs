/*
 * Checks diagnostic messages against the ODX database, one check at a time, off the caller's
 * thread. InitializeChecker creates the single instance. ConformanceDirty receives property-change
 * notices and starts a check at once when nothing is running and queuing is off; otherwise the
 * service goes into one of two queues. Each check runs through a delegate's BeginInvoke. Its
 * callback counts the item, raises QueuedItemsProcessed and starts the next queued item, taking
 * diagnostic services before base services. The result is written to each BaseService as
 * OdxConformant and OdxConformanceImpediment, and a ServiceConformanceImpendiment notice is then
 * raised on the service that was checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using DataAccess.ASAMCommunication;

namespace Business.Services.Link
{
    using Parameter = Business.Entities.Parameter;

    #region class BaseServiceOdxDatabaseConformancyChecker

    /// <summary>
    /// Implements a conformance checker of <see cref="BaseService"/> with a single <see cref="IASAMDatabaseServices"/>
    /// object.
    /// </summary>
    /// <remarks>The queuing feature prevents parallel access to the <see cref="IASAMDatabaseServices"/> object, which
    /// would cause problems in the ASAM communication protocol. It is safer in this second-degree service to block 
    /// multiple access.</remarks> 
    public class BaseServiceOdxDatabaseConformancyChecker
        : IBaseServiceComformancyChecker
    {
        #region fields

        // flag set while queued

        private bool _queueDirectly;

        // The number of events queued and processed will be put out for optional observation

        private int _processedItems;

        /// <summary>
        /// True from the moment a check starts until a callback finds no queued item left. While it
        /// is set, new requests are queued instead of started.
        /// </summary>
        private bool _processingActive;

        /// <summary>
        /// Guards the queues and the processing flag: adding, the callback's check and the
        /// take-and-start step in HandleQueue.
        /// </summary>
        object queueLock = new object();

        // hierarchical queue contents

        private List<DiagnosticService> _listOfHandleableDiagnosticServices = new List<DiagnosticService>();

        /// <summary>
        /// Lower-priority queue: HandleQueue serves it only when the diagnostic service queue is
        /// empty.
        /// </summary>
        private List<BaseService> _listOfHandleableBaseServices = new List<BaseService>();

        IASAMDatabaseServices _databaseServices;

        /// <summary>
        /// Stays null until InitializeChecker is called, so the getter below returns null before
        /// then.
        /// </summary>
        static BaseServiceOdxDatabaseConformancyChecker _sChecker;

        #endregion

        #region static properties

        /// <summary>
        /// Get the singleton instance of this checker.
        /// </summary>
        public static BaseServiceOdxDatabaseConformancyChecker GetBaseServiceOdxDatabaseConformancyChecker()
        {
            return _sChecker;
        }

        #endregion

        #region properties

        /// <summary>
        /// Get and set whether the checker shall queue requests.
        /// </summary>
        public bool QueueDirectly
        {
            get { return _queueDirectly; }
            set
            {
                // Only a change of value does anything. Switching queuing off with items waiting
                // and no check running starts one of them at once, and the callback chain then
                // works through the rest; a running check's callback starts them itself.
                if (_queueDirectly != value)
                {
                    if (!value && !_processingActive)
                    {
                        if (_listOfHandleableDiagnosticServices.Count > 0 || _listOfHandleableBaseServices.Count > 0)
                        {
                            _processingActive = true;
                            HandleQueue();
                        }
                    }
                    _queueDirectly = value;
                }
            }
        }

        #endregion

        #region events

        private delegate void CheckConformanceBSDelegate(BaseService service);

        private delegate void CheckConformanceDSDelegate(DiagnosticService service);

        /// <summary>
        /// Raised after every finished check with the running total; the handler runs on the thread
        /// that completed the check.
        /// </summary>
        public event EventHandler<IntEventArgs> QueuedItemsProcessed;

        #endregion

        #region methods

        /// <summary>
        /// Initialize the single instance 
        /// </summary>
        /// <param name="services">The ASAM database services object to be used.</param>
        public static void InitializeChecker(IASAMDatabaseServices services)
        {
            // Only the first call has an effect. Later calls keep the existing instance and its
            // database services, which can still be replaced through DatabaseServices.
            if (_sChecker == null)
            {
                _sChecker = new BaseServiceOdxDatabaseConformancyChecker(services);
            }
        }

        /// <summary>
        /// Sets the counter reported by QueuedItemsProcessed back to zero, so the next finished
        /// check reports 1.
        /// </summary>
        public void ResetProcessedItems()
        {
            _processedItems = 0;
        }

        public void ConformanceDirty(object sender, PropertyChangedEventArgsEnum e)
        {
            // Only a change of PresentableServiceName, or the DirtyConformanceState the entities
            // raise, starts a check; notices for any other property are ignored.
            switch (e.PropertyEnumName)
            {
                // only handle PresentableServiceName changes - these indicate conformance dirty state according to convention

                case PropertyNames.PresentableServiceName:
                case PropertyNames.DirtyConformanceState:
                    // DiagnosticService is tested before BaseService, and a Parameter is checked
                    // through its ParentService.
                    if (e.PropertyObject is DiagnosticService)
                    {
                        DiagnosticService diagnosticService = e.PropertyObject as DiagnosticService;
                        CheckConformanceMain(diagnosticService);
                    }
                    else if (e.PropertyObject is BaseService)
                    {
                        BaseService baseService = e.PropertyObject as BaseService;
                        CheckConformanceMain(baseService);
                    }
                    else if (e.PropertyObject is Parameter)
                    {
                        BaseService baseService = (e.PropertyObject as Parameter).ParentService;
                        CheckConformanceMain(baseService);
                    }
                    
                    break;
            }
        }

        #endregion

        #region internal queuing/asynchronous stuff

        /// <summary>
        /// A direct start sets _processingActive first, so requests arriving while this check runs
        /// are queued rather than run in parallel.
        /// </summary>
        private void CheckConformanceMain(BaseService baseService)
        {
            lock (queueLock)
            {
                if (!_queueDirectly && !_processingActive)
                {
                    _processingActive = true;
                    StartAsyncConformanceCheck(baseService);
                }
                else
                {
                    _listOfHandleableBaseServices.Add(baseService);
                }
            }
        }

        private void CheckConformanceMain(DiagnosticService diagnosticService)
        {
            lock (queueLock)
            {
                if (!_queueDirectly && !_processingActive)
                {
                    _processingActive = true;
                    StartAsyncConformanceCheck(diagnosticService);
                }
                else
                {
                    _listOfHandleableDiagnosticServices.Add(diagnosticService);
                }
            }
        }
        
        /// <summary>
        /// A service queued several times is removed in full by RemoveAll, so the same object is
        /// checked once per pass. For example, a queue of A, B, A becomes B, and A is started.
        /// </summary>
        private void HandleQueue()
        {
            // lock the immediately following statements - thread safety

            lock (queueLock)
            {
                /* We get the first DS that came into our queue and start processing it. After this, our first element will
                 * be removed from the queue */

                if (_listOfHandleableDiagnosticServices.Count > 0)
                {
                    DiagnosticService workService = _listOfHandleableDiagnosticServices[0];

                    _listOfHandleableDiagnosticServices.RemoveAll(d => d == workService);

                    StartAsyncConformanceCheck(workService);
                }
                else if (_listOfHandleableBaseServices.Count > 0)
                {
                    BaseService workService = _listOfHandleableBaseServices[0];

                    _listOfHandleableBaseServices.RemoveAll(d => d == workService);

                    StartAsyncConformanceCheck(workService);
                }
            }
        }

        /// <summary>
        /// BeginInvoke runs CheckConformanceBS on a thread-pool thread; the service is also passed
        /// as the async state.
        /// </summary>
        private void StartAsyncConformanceCheck(BaseService baseService)
        {
            CheckConformanceBSDelegate queueWorkDelegate = new CheckConformanceBSDelegate(CheckConformanceBS);

            queueWorkDelegate.BeginInvoke(baseService, CheckConformanceAsyncCallback, baseService);
        }

        private void StartAsyncConformanceCheck(DiagnosticService diagnosticService)
        {
            CheckConformanceDSDelegate queueWorkDelegate = new CheckConformanceDSDelegate(CheckConformanceDS);

            queueWorkDelegate.BeginInvoke(diagnosticService, CheckConformanceAsyncCallback, diagnosticService);
        }
      
        /// <summary>
        /// Runs on the worker's thread after the check has finished. It counts the item, notifies
        /// observers, then starts the next queued item if any remain, else ends the processing.
        /// </summary>
        private void CheckConformanceAsyncCallback(IAsyncResult ar)
        {
            System.Runtime.Remoting.Messaging.AsyncResult r = (System.Runtime.Remoting.Messaging.AsyncResult)ar;

            _processedItems++;

            if (QueuedItemsProcessed != null)
            {
                QueuedItemsProcessed(this, new Entities.IntEventArgs(_processedItems));
            }

            // The flag stays set while the next queued check runs.
            lock (queueLock)
            {
                if (_listOfHandleableDiagnosticServices.Count > 0 || _listOfHandleableBaseServices.Count > 0)
                {
                    HandleQueue();
                }
                else
                {
                    _processingActive = false;
                }
            }
        }

        #endregion
        #region internal worker methods

        /// <summary>
        /// The single-service path: the result is stored on the service, and the notice is raised
        /// on that same service.
        /// </summary>
        private void CheckConformanceBS(BaseService baseService)
        {
            CheckBaseServiceConformance(baseService);
            baseService.OnPropertyChanged(PropertyNames.ServiceConformanceImpendiment);
        }

        /// <summary>
        /// Checks every request, positive response and NAK response in turn, then raises one notice
        /// on the diagnostic service rather than on each message.
        /// </summary>
        private void CheckConformanceDS(DiagnosticService diagnosticService)
        {
            CheckListForConformance(diagnosticService.ListOfRequests);
            CheckListForConformance(diagnosticService.ListOfPositiveResponses);
            CheckListForConformance(diagnosticService.ListOfNAKResponses);
            diagnosticService.OnPropertyChanged(PropertyNames.ServiceConformanceImpendiment);
        }

        private void CheckListForConformance(ListOfBaseServices listOfbaseServices)
        {
            foreach (BaseService baseService in listOfbaseServices)
            {
                CheckBaseServiceConformance(baseService);
            }
        }

        /// <summary>
        /// Overwrites both results every time, so a message that passes has its earlier impediment
        /// text reset to the empty string.
        /// </summary>
        private void CheckBaseServiceConformance(BaseService baseService)
        {
            string conformanceImpediment;

            bool conformanceState = IsConformant(baseService, out conformanceImpediment);

            baseService.OdxConformant = conformanceState;
            baseService.OdxConformanceImpediment = conformanceImpediment;
        }

        #endregion

        #region constructors

        /// <summary>
        /// Constructs a new base service conformance checker object with ASAM database services object.
        /// </summary>
        /// <param name="databaseServices">The ASAM database services to be used.</param>
        BaseServiceOdxDatabaseConformancyChecker(IASAMDatabaseServices databaseServices)
        {
            this._databaseServices = databaseServices;
        }

        /// <summary>
        /// Forbids using the default constructor.
        /// </summary>
        private BaseServiceOdxDatabaseConformancyChecker()
        { }

        #endregion
        #region properties

        public IASAMDatabaseServices DatabaseServices
        {
            get { return _databaseServices; }
            set { _databaseServices = value; }
        }

        #endregion
        #region methods

        /// <summary>
        /// Check a single <see cref="BaseService"/> if its message is conformant to the ODX database linked to this conformance checker.
        /// </summary>
        /// <param name="service">The service to be checked (for reference)</param>
        /// <param name="errorMessage">An description of the conformance error of one was encountered.</param>
        /// <returns>Flag indicating if the message was conformant to the ODX database.</returns>
        public bool IsConformant(BaseService service, out string errorMessage)
        {
            errorMessage = String.Empty;

            // A service without message bytes counts as conformant and gets an empty message.
            if (service.MessagePDU == null)
            {
                return true;
            }
            
            // Messages of three bytes or fewer are not passed to the database and are reported as
            // not conformant.
            if (service.MessagePDU.Length <= 3)
            {
                errorMessage = "Nachricht enthält nicht mehr als 3 Bytes. Keine Auswertung möglich";
                return false;
            }

            // Drops the first two bytes and the last byte. For example, a 6-byte PDU passes bytes
            // at positions 2, 3 and 4, which is three bytes, to IsOdxConformant.
            byte[] para = new byte[service.MessagePDU.Length - 3];

            Array.Copy(service.MessagePDU, 2, para, 0, para.Length);
            return _databaseServices.IsOdxConformant(para, out errorMessage);
        }

        #endregion

        #region construction

        static BaseServiceOdxDatabaseConformancyChecker()
        {
            // singleton check will be done upon instantiation
        }

        #endregion
    }
    
    #endregion
}
