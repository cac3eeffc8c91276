/*
 * Runs one job on a communicator: the constructor fetches the job by name from the current
 * JobManager, parameters are collected as coded values in the inherited collection, and execute
 * validates them against the job before passing communicator, job and parameters to the
 * communicator's protocol. Validation failures and protocol errors are logged through the message
 * manager and returned inside the ODXJobResult instead of being thrown.
 */
using System;
using System.Runtime.InteropServices;
using AS.Logging;
using PelteNix.Jobs;

namespace PelteNix
{
    /// <summary>
    /// Kommunikationsobjekt für einen Job: sucht den Job über den JobManager und führt ihn über das
    /// Protokoll des Communicators aus
    /// </summary>
    [ComVisible(true),
    ClassInterface(ClassInterfaceType.None),
    Guid("3E7A9B52-C1D4-4A8F-B62E-91F05D7C3A84")]
    public class ODXCommJob : ODXCommObject<ODXJobResult>, IODXCommJob
    {
        private readonly ComJob job;
        /// <summary>
        /// Passed to checkAllJobParams in execute; false by default.
        /// </summary>
        private bool checkForUselessParams = false;

        //ist "internal", damit Instanzen dieser Klasse nur von einem ODXCommunicator erstellt werden dürfen
        internal ODXCommJob(ODXCommunicator communicator, AsMessageManager msgMgr, string jobName)
            : base(jobName, communicator, msgMgr)
        {
            // The job is resolved once here, so later changes to the job list do not affect this
            // object.
            this.job = JobManager.CurrentInstance.getJob(jobName, msgMgr);
        }

        public override bool IsExecuteAble
        {
            get { return this.communicator.Protocol.isJobExecuteable(this.job); }
        }

        public bool CheckForUselessParams
        {
            get { return this.checkForUselessParams; }
            set { this.checkForUselessParams = value; }
        }

        public double JobProgressPercent
        {
            get { return this.job.JobProgressPercent; }
        }

        /// <summary>
        /// All three setters store the value as coded value, so an existing parameter loses its
        /// physical and raw values.
        /// </summary>
        public void addSetParam_String(string fullQualifiedName, string value)
        {
            addSetParamIntern_CodedValue(fullQualifiedName, value);
        }

        public void addSetParam_Bool(string fullQualifiedName, bool value)
        {
            addSetParamIntern_CodedValue(fullQualifiedName, value);
        }

        public void addSetParam(string fullQualifiedName, object value)
        {
            addSetParamIntern_CodedValue(fullQualifiedName, value);
        }

        public override ODXJobResult execute()
        {
            string errMsg;
            // Validation runs before anything is sent; errMsg is filled by the job.
            if (!this.job.checkAllJobParams(this.parameters, this.checkForUselessParams, out errMsg))
            {
                msgMgr.addMsg(AsMessageCategory.ERROR, errMsg);
                // Error code ODXCommJob-101 with the pair Job=name; the caller gets it in the
                // result, not as a thrown exception.
                return new ODXJobResult(new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXCommJob", 101,
                    errMsg, "Job", this.name));
            }

            msgMgr.addMsg(AsMessageCategory.COMM_EXECUTE, "Führe Job \"" + this.name + "\" aus");
            ODXJobResult result = new ODXJobResult(this.communicator.Protocol.executeJob(this.communicator, this.job, this.parameters));
            // Protocol errors are only logged here; the result is returned unchanged in both
            // cases.
            if (result.Error != null)
            {
                msgMgr.addMsg(AsMessageCategory.ERROR, "Job \"" + this.name + "\": " + result.Error);
            }
            return result;
        }
    }
}
