using System;
using System.Collections.Generic;

using PelteNix.Drivers;
using PelteNix.ODXData;
using PelteNix.Protocols;
using AS.Logging;

namespace PelteNix.Jobs
{
    /// <summary>
    /// Basisklasse aller Diagnosejobs.
    /// </summary>
    public abstract class ComJob
    {
        /// <summary>
        /// Name ist der Klassenname ohne das _Job (-> Convention).
        /// </summary>
        public string Name
        {
            get { return name; }
        }
        /// <summary>
        /// Instanz, die Nachrichtenobjekte aufnimmt
        /// </summary>
        public AsMessageManager MsgMgr
        {
            get { return msgMgr; }
        }
        /// <summary>
        /// die Liste der Protokolltypen, die von diesem Job verwendet werden können
        /// </summary>
        public List<Type> ProtocolTypes
        {
            get { return protocolTypes; }
        }
        /// <summary>
        /// Sammlung von JobParams, die bei der Ausführung von Jobs angegeben werden können
        /// </summary>
        public Dictionary<string, JobParam> JobParams
        {
            get { return jobParams; }
        }
        /// <summary>
        /// Fortschritt des gestarteten Jobs in Prozent
        /// </summary>
        public abstract double JobProgressPercent { get; }

        protected readonly List<Type> protocolTypes = new List<Type>();
        private readonly Dictionary<string, JobParam> jobParams = new Dictionary<string, JobParam>();

        readonly string name;
        readonly AsMessageManager msgMgr;

        public ComJob(AsMessageManager msgMgr)
        {
            name = GetType().Name.Replace("_Job", "");            
            this.msgMgr = msgMgr;
        }

        /// <summary>
        /// Job an ein Protokoll und Fahrzeug senden 
        /// </summary>
        /// <param name="driver">Instanz eines Treibers</param>
        /// <param name="comProtocol">Instanz eines Protokolls</param>
        /// <param name="parameters">Jobparameter</param>
        /// <returns>Ergebnis des Aufrufes</returns>
        public abstract JobResult execute(ComProtocol comProtocol, ODXDiagnosticLayer diagLayer, ComDriver driver, ODXCommunicator communicator, RequestResponseData parameters);

        public bool checkProtocol(Type protocolType)
        {
            if(!typeof(ComProtocol).IsAssignableFrom(protocolType)) throw new ArgumentException("Das Protokoll muss von ComProtocol sein");

            if (protocolTypes.Count == 0) return true;
            foreach(Type t in protocolTypes)
                if (t.IsAssignableFrom(protocolType)) return true;

            return false;
        }

        protected void registerJobParam(JobParam param)
        {
            jobParams.Add(param.FullName, param);
        }

        internal virtual bool checkAllJobParams(RequestResponseData parameters, bool checkForUselessJobParams, out string errMsg)
        {
            errMsg = null;
            // alle registrierten job-parameter prüfen
            foreach (JobParam jobParam in jobParams.Values)
            {
                if (!jobParam.isValueSpecified(parameters, out errMsg))
                {
                    if (string.IsNullOrEmpty(errMsg)) continue;
                    return false;
                }
                object jobParamValue = jobParam.getValue(parameters, out errMsg);
                if (!string.IsNullOrEmpty(errMsg)) return false;
            }

            // und jetzt alle die möglichen, nicht zugehörigen jobparams rausfinden
            // (bzw. nichtzugehörige erstmal nur anmeckern)
            foreach (RequestResponseData.DataObject elem in parameters)
            {
                if (!jobParams.ContainsKey(elem.FullQualifiedName))
                {
                    if (checkForUselessJobParams)
                    {
                        errMsg = "Job-Parameter \"" + elem.FullQualifiedName + "\" existiert nicht";
                        return false;
                    }
                    else
                    {
                        log(AsMessageCategory.MSG_WARNING, "Job-Parameter \"" + elem.FullQualifiedName + "\" existiert nicht");
                    }
                }
            }
            return true;
        }

        protected void log(AsMessageCategory msgCat, string msgText)
        {
            if (msgMgr != null) msgMgr.addMsg(msgCat, msgText);
        }
    }
}
