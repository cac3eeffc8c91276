/*
 * One telegram or log record: the service it belongs to (short name and display name), the sent or
 * received bytes, its kind and send interval in the queue, the job that owns it, its time stamps
 * and the parameters read from it. The request that caused an answer is linked in
 * ReferenceLogEntry. Service shows the telegram bytes as hex text ("F4 03 10 01 E6").
 */
using System;
using System.Collections.Generic;
using Business.Entities.Datenbank;
using PelteNix.Tools;

namespace Business.Entities
{
    [Serializable]
    public class LogEntry
    {
        private bool _visible = true;
        private byte[] _servicePDU;

        public LogEntry()
        {
            Parameters = new List<LogEntryParameter>();
            SessionEntrys = new List<Session>();
            ShortName = ServiceShortName = ServiceName = Message = string.Empty;
            Timestamp = DateTime.Now;
        }

        public LogEntry(string serviceName)
            : this()
        {
            ShortName = ServiceShortName = ServiceName = serviceName;
            // a service named by its ODX short name: the bus layer (009) sends it through the database and interprets the reply
            Interpretation = ServiceInterpretation.Reply;
        }

        /// <summary>
        /// A free-input telegram: the sequence step's bytes are the message; showResponse asks for
        /// the answer to be shown.
        /// </summary>
        public LogEntry(SequenceParameter sequenceParameter, bool showResponse)
            : this()
        {
            ServiceMsg = sequenceParameter.Data;
            ShowResponse = showResponse;
        }

        [field: NonSerialized]
        public event EventHandler VisibleChanged;

        [field: NonSerialized]
        public event EventHandler ServiceChanged;

        public string ShortName { get; set; }
        public string ServiceShortName { get; set; }
        public string ServiceName { get; set; }
        public string Message { get; set; }

        public byte[] ServiceMsg { get; set; }

        public byte[] ServicePDU
        {
            get { return _servicePDU; }
            set
            {
                _servicePDU = value;
                if (ServiceChanged != null)
                    ServiceChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The telegram as hex text: the PDU when known, else the message.
        /// </summary>
        public string Service
        {
            get
            {
                byte[] bytes = ServicePDU ?? ServiceMsg;
                return bytes == null ? string.Empty : Coder.ByteArrayToHexString(bytes, " ");
            }
        }

        public JobID JobID { get; set; }
        public Guid JobGUID { get; set; }
        public ProtocolServiceType ProtocolType { get; set; }
        public ServiceSendIntervall SendIntervall { get; set; }
        public ServiceInterpretation Interpretation { get; set; }
        public DiagnosticDevice SourceType { get; set; }
        public DiagnosticDevice DeviceType { get; set; }

        public LogEntry ReferenceLogEntry { get; set; }
        public List<LogEntryParameter> Parameters { get; set; }
        public List<Session> SessionEntrys { get; set; }

        public DateTime Timestamp { get; set; }
        public TimeSpan AbsTime { get; set; }
        public TimeSpan DiffTime { get; set; }

        public bool CyclicRunning { get; set; }
        public bool ForcePDU { get; set; }
        public bool NoHeader { get; set; }
        public bool ShowResponse { get; set; }
        public bool SkipResponseInterpretation { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                if (VisibleChanged != null)
                    VisibleChanged(this, EventArgs.Empty);
            }
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", ServiceName, Service);
        }
    }
}
