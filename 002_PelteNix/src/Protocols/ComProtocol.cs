using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.IO;

using PelteNix.ODXData;
using PelteNix.Jobs;
using PelteNix;
using PelteNix.Drivers;
using PelteNix.Tools;
using AS.Logging;

namespace PelteNix.Protocols
{
    /// <summary>
    /// Wird von allen Protokoll-Klassen implementiert und spezifiziert die Basisfunktionalität.
    /// </summary>
    public abstract class ComProtocol
    {
        public const uint ADDRESS_NOVALUE = 0xffffffff;

        public event System.EventHandler ActiveChange;
        public event System.EventHandler ReadyChange;

        /// <summary>
        /// List of all supported driver-types.
        /// </summary>
        protected readonly List<Type> driverTypes = new List<Type>();
        /// <summary>
        /// List of TrafficEventHandler objects.
        /// </summary>
        private List<TrafficEventHandler> trafficEventHandler = new List<TrafficEventHandler>();
        /// <summary>
        /// All Threads which access diagnostic functions must use this lock before accessing.
        /// </summary>
        protected readonly object operationLock = new object();

        protected internal AsMessageManager MsgMgr
        {
            get { return msgMgr; }
        }
        private readonly AsMessageManager msgMgr;
        private readonly ODXDiagnosticLayer diagLayer;
        public ODXDiagnosticLayer DiagnosticLayer
        {
            get { return diagLayer; }
        }
        /// <summary>
        /// Contains the device-identification (interface-device).
        /// </summary>
        protected string deviceCode;
        public string DeviceCode
        {
            get { return deviceCode; }
            set { setDeviceCode(value); }
        }
        public abstract void setDeviceCode(string deviceCode);
        private readonly string name;
        public string Name
        {
            get { return name; }
        }
        private bool active;
        /// <summary>
        /// True if protocol is activated.
        /// </summary>
        public bool Active
        {
            get { return active; }
            set { setActive_extern(value); }
        }
        private bool ready;
        /// <summary>
        /// True if protocol is ready to send. Just a prediction, a communication maybe not work.
        /// </summary>
        public bool Ready
        {
            get { return ready; }
        }

        private bool comParamValueChangeReActivatePending;
        public bool ComParamValueChangeReActivatePending { get { return comParamValueChangeReActivatePending; } }

        /// <summary>
        /// Time until last transmit.
        /// </summary>
        protected DateTime timeLastTransmit = DateTime.MinValue;
        public DateTime TimeLastTransmit
        {
            get { return timeLastTransmit; }
        }
        /// <summary>
        /// Time until last receive.
        /// </summary>
        protected DateTime timeLastReceive = DateTime.MinValue;
        public DateTime TimeLastReceive
        {
            get { return timeLastReceive; }
        }
        public DateTime TimeLastTransceive
        {
            get { return (timeLastTransmit > timeLastReceive) ? timeLastTransmit : timeLastReceive; }
        }

        public abstract ComDriver Driver
        {
            get;
        }

        private readonly Dictionary<string, PelteNix.Tools.ComParamDataWrapperBase> comParamWs = new Dictionary<string, PelteNix.Tools.ComParamDataWrapperBase>();

        public virtual bool InterpreterShouldIgnoreFillerBytes
        {
            get { return false; }
        }

        private bool cyclicService_IsSupported;
        public bool CyclicService_IsSupported { get { return cyclicService_IsSupported; } }
        protected readonly List<CyclicService> cyclicService_List = new List<CyclicService>();
        protected readonly object cyclicService_Lock = new object();



        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="msgMgr"></param>
        /// <param name="diagLayer"></param>
        /// <param name="deviceCode">Identifier of the device-interface.</param>
        public ComProtocol(AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer, String deviceCode)
        {
            this.msgMgr = msgMgr;
            this.diagLayer = diagLayer;
            this.deviceCode = deviceCode;

            this.name = this.GetType().Name.Replace("_Protocol", "");
        }

        /// <summary>
        /// Destructor. Disconnect Diag-Layer.
        /// </summary>
        ~ComProtocol()
        {
            if (this.Active)
            {
                this.msgMgr.addMsg(AsMessageCategory.DIAG_GENERAL, "Finalize-Deactivation");
                this.deactivate();
            }
        }

        /// <summary>
        /// Must be called by a protocol implementation if support is available.
        /// </summary>
        protected void config_CyclicService_IsSupported()
        {
            this.cyclicService_IsSupported = true;
        }

        #region Basic Transceive-Functions
        /// <summary>
        /// Transmits only the given payload. Since the communication methods are identical, I am not sure if this method is
        /// needed at all. But maybe it may turn out as usefull later.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="expectResponse"></param>
        /// <param name="noFrame"></param>
        /// <returns></returns>
        public ODXTransceiveResult transceive(byte[] request, bool expectResponse, bool noFrame)
        {
            return transceive(request, 0, request.Length, expectResponse, noFrame, ADDRESS_NOVALUE, ADDRESS_NOVALUE);
        }

        /// <summary>
        /// Transmits only the given payload. Since the communication methods are identical, I am not sure if this method is
        /// needed at all. But maybe it may turn out as usefull later.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="expectResponse"></param>
        /// <param name="noFrame"></param>
        /// <param name="sourceAddress">Takes either ADDRESS_NOVALUE or the uint value of the source address.</param>
        /// <param name="targetAddress">Takes either ADDRESS_NOVALUE or the uint value of the target address.</param>
        /// <returns></returns>
        public ODXTransceiveResult transceive(byte[] request, bool expectResponse, bool noFrame, uint sourceAddress, uint targetAddress)
        {
            return transceive(request, 0, request.Length, expectResponse, noFrame, sourceAddress, targetAddress);
        }

        /// <summary>
        /// Transmits an ODX-Message with growing level of abstraction, from Payload (Layer 7) to Lin-Frame
        /// </summary>
        /// <param name="request">The Request-Payload (Layer 7 ISO/OSI)</param>
        /// <param name="reqIndex">The first byte of the array to send</param>
        /// <param name="reqLength">The count of bytes to send</param>
        /// <param name="expectResponse"></param>
        /// <param name="noFrame">Transmit without frame-tunneling</param>
        /// <returns></returns>
        public ODXTransceiveResult transceive(byte[] request, int reqIndex, int reqLength, bool expectResponse, bool noFrame)
        {
            return transceive(request, reqIndex, reqLength, expectResponse, noFrame, ADDRESS_NOVALUE, ADDRESS_NOVALUE);
        }

        /// <summary>
        /// Transmits an ODX-Message using the given source and target address.
        /// </summary>
        public abstract ODXTransceiveResult transceive(byte[] request, int reqIndex, int reqLength, bool expectResponse, bool noFrame, uint sourceAddress, uint targetAddress);

        /// <summary>
        /// Receives an ODX-Message.
        /// </summary>
        public abstract ODXReceiveResult receive(bool noFrame);
        #endregion

        #region Activation/Deactivation
        /// <summary>
        /// Activates the protocol.
        /// </summary>
        public abstract bool activate(int msWaitForReady);

        /// <summary>
        /// Deactivates the protocol.
        /// </summary>
        public abstract void deactivate();

        /// <summary>
        /// This method is intended to be overridden by the derived classes, but must be called after the derived implementation. If not, the
        /// following will not be realized: Driver is registered and properly configured.
        /// </summary>
        protected virtual void configureDriver()
        {
            if (this.Driver != null)
            {
                foreach (TrafficEventHandler eventHandler in this.trafficEventHandler)
                {
                    this.Driver.OnTraffic += eventHandler;
                }
            }
        }

        /// <summary>
        /// Resets the protocol.
        /// </summary>
        protected virtual void reset()
        {
            lock (this.operationLock)
            {
                if (this.active == true)
                {
                    this.deactivate();
                }

                this.active = false;
                this.ready = false;
                this.timeLastReceive = DateTime.MinValue;
                this.timeLastTransmit = DateTime.MinValue;
            }
        }
        #endregion // Activation/Deactivation

        #region Protocol-Operations
        /// <summary>
        /// Clears something...
        /// </summary>
        public abstract void clear(bool bufferOnly = false);

        /// <summary>
        /// Clears variables of session-handling.
        /// </summary>
        public abstract void resetDiagSession();
        #endregion // Protocol-Operations

        #region Formating-Operations
        /// <summary>
        /// Returns the protocol-name as string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.GetType().Name + "(" + this.deviceCode + ")";
        }
        #endregion // Formating-Operations

        #region Job-Operations
        /// <summary>
        /// Executes an ODX-Job. Method will be changed (returns-behavior), because diag-layers may be ineffizient.
        /// </summary>
        /// <param name="communicator"></param>
        /// <param name="job"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public virtual JobResult executeJob(ODXCommunicator communicator, ComJob job, RequestResponseData parameters)
        {
            var result = new JobResult();

            try
            {
                if (this.isJobExecuteable(job) == false)
                {
                    result.Error = new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ComProtocol", 201, "Job ist mit Protokoll generell nicht ausführbar", new string[] { "Job", job.Name, "Protokoll", this.Name });
                    return result;
                }

                lock (this.operationLock)
                {
                    try
                    {
                        this.checkReady();
                    }
                    catch (Exception ex)
                    {
                        result.Error = ODXCommException.Create(ex, this, "ComProtocol", 202, "CheckReady");
                        return result;
                    }

                    this.msgMgr.addMsg(AsMessageCategory.DIAG_GENERAL, "Starte Job \"" + job.Name + "\" ...");

                    try
                    {
                        result = job.execute(this, this.diagLayer, this.Driver, communicator, parameters);
                    }
                    catch (Exception ex)
                    {
                        result.Error = ODXCommException.Create(ex, this, "ComProtocol", 203, "Execute");
                        return result;
                    }

                    if (result.Error != null)
                    {
                        this.msgMgr.addMsg(
                            AsMessageCategory.DIAG_ERROR, "Job \"" + job.Name + "\": " + result.Error);
                    }
                    else
                    {
                        this.msgMgr.addMsg(
                            AsMessageCategory.DIAG_GENERAL, "Job \"" + job.Name + "\" erfolgreich beendet");
                    }
                }
            }
            catch (Exception ex)
            {
                result.Error = ODXCommException.Create(ex, this, "ComProtocol", 299, "Allgemein");
                return result;
            }

            return result;
        }

        /// <summary>
        /// Checks if the given job is executable with this protocol.
        /// </summary>
        /// <param name="job"></param>
        /// <returns></returns>
        public bool isJobExecuteable(ComJob job)
        {
            if (job.checkProtocol(this.GetType()) == false)
            {
                return false;
            }

            return true;
        }

        #endregion // Job-Operations

        #region ComParam-Operations
        /// <summary>
        /// ComParam-Wrapper have to registered using this method.
        /// </summary>
        protected void addComParamDataWrapper(PelteNix.Tools.ComParamDataWrapperBase comParam)
        {
            this.comParamWs.Add(comParam.ParamName, comParam);
        }

        public PelteNix.Tools.ComParamDataWrapperInfo getComParamInfo(string paramName)
        {
            if (this.comParamWs.ContainsKey(paramName) == false)
            {
                return null;
            }

            return this.comParamWs[paramName].Info;
        }

        public PelteNix.Tools.ComParamDataWrapperInfo getComParamInfoWithEx(string paramName)
        {
            return this.getComParamInfoWithEx(paramName, "getComParamInfoWithEx()");
        }

        protected PelteNix.Tools.ComParamDataWrapperInfo getComParamInfoWithEx(string paramName, string logSourceText)
        {
            if (this.comParamWs.ContainsKey(paramName) == false)
            {
                this.msgMgr.addMsg(AsMessageCategory.DIAG_CONFIG, logSourceText + ": Unbekannter ComParam \"" + paramName + "\"");
                throw new ArgumentException("Unbekannter ComParam \"" + paramName + "\" für Protokoll \"" + this.ToString() + "\".");
            }

            return this.comParamWs[paramName].Info;
        }

        public List<ComParamDataWrapperInfo> getComParams()
        {
            var result = new List<ComParamDataWrapperInfo>(this.comParamWs.Count);
            foreach (ComParamDataWrapperBase wrapper in this.comParamWs.Values)
            {
                result.Add(wrapper.Info);
            }

            result.Sort();
            return result;
        }

        /// <summary>
        /// Change value of ComParam. Used mainly by ODXCommunicator.
        /// </summary>
        /// <param name="paramName">Parameter name</param>
        /// <param name="physicalValue">Physical parameter value (object of primitive type).</param>
        public void setComParamPhysicalValue(string paramName, object physicalValue, bool dontThrowExOnParamNotFound = false)
        {
            ComParamDataWrapperInfo wrapperInfo;

            if (dontThrowExOnParamNotFound)
            {
                wrapperInfo = this.getComParamInfo(paramName);
                if (wrapperInfo == null)
                {
                    return;
                }
            }
            else
            {
                wrapperInfo = this.getComParamInfoWithEx(paramName, "setComParamPhysicalValue()");
            }

            try
            {
                wrapperInfo.PhysicalValue = physicalValue;
            }
            catch (Exception ex)
            {
                this.msgMgr.addMsg(AsMessageCategory.DIAG_ERROR, String.Format("setComParamPhysicalValue({0}): {1}", ComParamDataWrapperBase.GetAnyValueString(physicalValue), ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Change value of ComParam. Used mainly by ODXCommunicator.
        /// </summary>
        /// <param name="paramName">Parameter name</param>
        /// <param name="workValue">Work parameter value (string).</param>
        public void setComParamWorkValue(string paramName, object workValue, bool dontThrowExOnParamNotFound = false)
        {
            ComParamDataWrapperInfo wrapperInfo;

            if (dontThrowExOnParamNotFound)
            {
                wrapperInfo = this.getComParamInfo(paramName);
                if (wrapperInfo == null)
                {
                    return;
                }
            }
            else
            {
                wrapperInfo = this.getComParamInfoWithEx(paramName, "setComParamWorkValue()");
            }

            try
            {
                wrapperInfo.WorkValue = workValue;
            }
            catch (Exception ex)
            {
                this.msgMgr.addMsg(AsMessageCategory.DIAG_ERROR, String.Format("setComParamWorkValue({0}): {1}", ComParamDataWrapperBase.GetAnyValueString(workValue), ex.Message));
                throw;
            }
        }

        internal void reportComParamValueChangeWithReActivate()
        {
            if (this.active == true)
            {
                this.comParamValueChangeReActivatePending = true;
            }
        }

        protected void proveComParamDbInit(ComParamDataWrapperBase comParamWrapper)
        {
            if (!comParamWrapper.IsFromDB)
            {
                throw new Exception("Kein Wert für ComParam \"" + comParamWrapper.ParamName + "\" in " + this.diagLayer + " gefunden.");
            }
        }

        public void logValuesOfAllComParams()
        {
            SortedList<string, string> sl = new SortedList<string, string>();

            foreach (string key in this.comParamWs.Keys)
            {
                sl.Add(key, key);
            }

            this.msgMgr.addMsg(AsMessageCategory.DIAG_CONFIG, "Protocol ComParams:");

            foreach (string key in sl.Keys)
            {
                ComParamDataWrapperBase wrapper = comParamWs[key];
                this.msgMgr.addMsg(AsMessageCategory.DIAG_CONFIG, wrapper.toDetailString());
            }
        }
        #endregion // ComParam-Operations


        #region CyclicService
        public void cyclicService_Add(CyclicService cyclicService)
        {
            this.cyclicService_ProveSupport();

            this.log(AsMessageCategory.DIAG_CONFIG, "CyclicService_Add: " + cyclicService);

            lock (cyclicService_Lock)
            {
                cyclicService_List.Add(cyclicService);
            }
        }

        public ReadOnlyCollection<CyclicService> cyclicService_GetList()
        {
            this.cyclicService_ProveSupport();

            lock (cyclicService_Lock)
            {
                return new List<CyclicService>(cyclicService_List).AsReadOnly();
            }
        }

        public void cyclicService_Remove(CyclicService cyclicService)
        {
            this.cyclicService_ProveSupport();

            this.log(AsMessageCategory.DIAG_CONFIG, "CyclicService_Remove: " + cyclicService);

            lock (cyclicService_Lock)
            {
                cyclicService_List.Remove(cyclicService);
            }
        }

        internal bool cyclicService_Remove(ODXCommService commService)
        {
            bool removedAtLess = false;

            lock (this.cyclicService_Lock)
            {
                int i = 0;
                while (i < this.cyclicService_List.Count)
                {
                    CyclicService service = this.cyclicService_List[i];
                    if ((service.Type == CyclicServiceType.SERVICE) && (service.CommService == commService))
                    {
                        removedAtLess = true;
                        this.cyclicService_List.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }

            return removedAtLess;
        }

        public void cyclicService_Clear()
        {
            this.cyclicService_ProveSupport();

            this.log(AsMessageCategory.DIAG_CONFIG, "CyclicService_Clear");

            lock (cyclicService_Lock)
            {
                cyclicService_List.Clear();
            }
        }

        public void cyclicService_ActivateAll(bool activate)
        {
            this.cyclicService_ProveSupport();

            lock (cyclicService_Lock)
            {
                foreach (CyclicService service in this.cyclicService_List)
                {
                    service.IsActive = activate;
                }
            }
        }

        /// <summary>
        /// Ist die Liste der cyclic Daten nicht leer und sind ausnahmslos alle Execution-States in Ordnung?
        /// </summary>
        /// <returns></returns>
        public bool cyclicService_AreAllOK()
        {
            this.cyclicService_ProveSupport();

            if (this.cyclicService_List.Count == 0)
            {
                return false;
            }

            lock (cyclicService_Lock)
            {
                foreach (CyclicService service in this.cyclicService_List)
                {
                    if (service.ExecutionIsOK == false)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public bool cyclicService_HasOneAnError()
        {
            this.cyclicService_ProveSupport();

            if (this.cyclicService_List.Count == 0)
            {
                return false;
            }

            lock (cyclicService_Lock)
            {
                foreach (CyclicService service in this.cyclicService_List)
                {
                    if (service.ExecutionHasError == true)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Prüft ob "CyclicService_IsSupported" true ist, ansonsten wird eine Exception geworfen,
        /// weil eine Kommunikation vom aufrufenden Code gestartet wird, die nicht von allen Protokollen unterstützt wird.
        /// </summary>
        private void cyclicService_ProveSupport()
        {
            if (this.cyclicService_IsSupported == false)
            {
                throw new InvalidOperationException("Das Protokoll unterstützt CyclicServices nicht.");
            }
        }

        #endregion // CyclicService


        /// <summary>
        /// Add a TrafficEventHandler!
        /// </summary>
        /// <param name="trafficEventHandler"></param>
        public void addTrafficObserver(TrafficEventHandler trafficEventHandler)
        {
            if (this.Driver != null)
            {
                this.trafficEventHandler.Add(trafficEventHandler);
                this.Driver.OnTraffic += trafficEventHandler;
            }
        }


        #region Helper-Methods
        /// <summary>
        /// Checks if the protocol is active and ready to send. Throws a CommException with the matching error category if
        /// not.
        /// </summary>
        protected void checkReady()
        {
            if (this.Active == false)
            {
                this.msgMgr.addMsg(AsMessageCategory.DIAG_ERROR, "nicht (erfolgreich) aktiviert worden");
                throw new ODXCommException(ODXErrorCategory.CONFIG, this, "ComProtocol", 1, "Protokoll ist nicht (erfolgreich) aktiviert worden", new string[] { "Protokoll", this.ToString() });
            }

            if (this.Ready == false)
            {
                this.msgMgr.addMsg(AsMessageCategory.DIAG_ERROR, "nicht sendebereit (wahrscheinlich ist Idle-Kommunikation nicht erfolgreich)");
                throw new ODXCommException(ODXErrorCategory.SENDING, this, "ComProtocol", 2, "Protokoll ist nicht sendebereit (wahrscheinlich ist Idle-Kommunikation nicht erfolgreich)", new string[] { "Protokoll", this.ToString() });
            }
        }

        /// <summary>
        /// Waits until the protocol is ready to send.
        /// </summary>
        /// <param name="maxWaitingTime">Max-Waiting Time.</param>
        /// <returns>True if protocol is ready.</returns>
        protected bool waitForReady(int maxWaitingTime)
        {
            bool ret;
            DateTime start = DateTime.Now;

            while (((ret = this.Ready) == false) && (DateTime.Now.Subtract(start).TotalMilliseconds < maxWaitingTime))
            {
                System.Threading.Thread.Sleep(10);
            }

            this.msgMgr.addMsg(AsMessageCategory.DIAG_GENERAL, String.Format("Ready: {0} ({1:F0}/{2} ms)", ret, DateTime.Now.Subtract(start).TotalMilliseconds, maxWaitingTime));

            return ret;
        }

        private void setActive_extern(bool active)
        {
            if(active)
            {
                this.activate(0);
            }
            else
            {
                this.deactivate();
            }
        }

        /// <summary>
        /// Sets and reports new value of active-flag.
        /// </summary>
        /// <param name="newActive"></param>
        protected void setActive_intern(bool newActive)
        {
            if (this.active == newActive)
            {
                return;
            }

            this.active = newActive;

            this.msgMgr.addMsg(AsMessageCategory.DIAG_GENERAL, "Active: " + this.Active);

            if (newActive == false)
            {
                this.setReady_intern(false);
            }

            this.comParamValueChangeReActivatePending = false;
            
            if (this.ActiveChange != null)
            {
                this.ActiveChange(this, null);
            }
        }

        /// <summary>
        /// Sets and reports new value of ready-flag.
        /// </summary>
        /// <param name="newReady"></param>
        protected void setReady_intern(bool newReady)
        {
            if (this.ready == newReady)
            {
                return;
            }

            this.ready = newReady;

            this.msgMgr.addMsg(AsMessageCategory.DIAG_GENERAL, "Ready: " + this.Ready);

            if (this.ReadyChange != null)
            {
                this.ReadyChange(this, null);
            }
        }

        protected void log(AsMessageCategory msgCat, string msgText)
        {
            if (this.msgMgr != null)
            {
                this.msgMgr.addMsg(msgCat, msgText);
            }
        }
        #endregion // Helper-Methods
    }
}
