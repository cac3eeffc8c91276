/*
 * Acts as one node in a chain of message hubs. A message created by addMsg, or received through
 * onNewMessage from another hub's NewMessage event, is first written as a line to the optional
 * FileLogger and then raised to this hub's own subscribers. Each step is gated by its own integer
 * bit mask, compared with the category's integer value. Before forwarding, the hub prepends its
 * name to the message's trace, so a message passed along hubs B then A is raised by A with trace
 * "A.B". Each hub forwards its own copy of the message, so the trace of one branch does not reach
 * another.
 */
using System;

namespace AS.Logging
{
    public class MessageManager
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Category, text and timestamp are set only by the constructors; only the trace changes
        /// afterwards, through addTrace.
        /// </summary>
        public class Message
        {
            private MessageCategory category;

            public MessageCategory Category
            {
                get { return category; }
            }


            private string text;

            public string Text
            {
                get { return text; }
            }

            private DateTime timestamp;

            public DateTime Timestamp
            {
                get { return timestamp; }
            }

            private string trace = "";

            public string Trace
            {
                get { return trace; }
            }


            public Message(MessageCategory category, string text)
            {
                this.category = category;
                this.text = text;
                // Uses local time, so logged times follow the machine's time zone.
                this.timestamp = System.DateTime.Now;
            }

            public Message(MessageCategory category, string text, DateTime timestamp)
            {
                this.category = category;
                this.text = text;
                this.timestamp = timestamp;
            }


            /// <summary>
            /// Prepends rather than appends: the trace "B" becomes "A.B" after addTrace("A"), so
            /// the last hub to forward comes first. Null or empty parts are ignored, so no empty
            /// segments or stray dots appear.
            /// </summary>
            public void addTrace(string newPart)
            {
                if (String.IsNullOrEmpty(newPart)) return;
                if (String.IsNullOrEmpty(this.trace)) this.trace = newPart;
                else
                    this.trace = newPart + @"." + this.trace;
            }


            public override string ToString()
            {
                return "" + category + ": " + text;
            }
        }


        public delegate void MessageEventHandler(object sender, MessageCategory msgCat, String msg);

        public delegate void MessageHandler(Message msg);

        public event MessageHandler NewMessage;


        /// <summary>
        /// A message is raised to subscribers only when its category value shares no bits with this
        /// mask; the default 0 lets every category through.
        /// </summary>
        private int observerOutCategoryFilter;

        public int ObserverOutCategoryFilter
        {
            get
            {
                return observerOutCategoryFilter;
            }
            set
            {
                observerOutCategoryFilter = value;
            }
        }


        /// <summary>
        /// Same bit test as the outbound mask, applied in onNewMessage to messages arriving from
        /// another hub.
        /// </summary>
        private int observerInCategoryFilter;

        public int ObserverInCategoryFilter
        {
            get
            {
                return observerInCategoryFilter;
            }
            set
            {
                observerInCategoryFilter = value;
            }
        }


        /// <summary>
        /// When true, each subscriber is started separately through BeginInvoke, so addMsg returns
        /// without waiting for handlers.
        /// </summary>
        private bool observerAsynchronousMode;

        public bool ObserverAsynchronousMode
        {
            get
            {
                return observerAsynchronousMode;
            }

            set
            {
                observerAsynchronousMode = value;
            }
        }

        public MessageManager(String name)
        {
            this.name = name;
        }

        /// <summary>
        /// Returns the instance that was logged; subscribers receive a copy that carries the trace.
        /// </summary>
        public MessageManager.Message addMsg(MessageCategory category, string text)
        {
            MessageManager.Message msg = new Message(category, text);
            addMsg(msg);
            return msg;
        }


        /// <summary>
        /// Matches the MessageHandler signature so it can be subscribed to another hub's NewMessage
        /// event. Messages that pass the mask re-enter this hub's full log-and-forward path.
        /// </summary>
        public void onNewMessage(Message msg)
        {
            if ((((int)msg.Category) & observerInCategoryFilter) == 0)
            {
                addMsg(msg);
            }
        }


        public void addMsg(Message msg)
        {
            if (this.fileLogger != null)
            {
                try
                {
                    // Any exception from formatting or writing is caught and discarded, so
                    // delivery to subscribers below still runs.
                    if ((((int)msg.Category) & fileLoggerCategoryFilter) == 0)
                    {

                        string str;
                        // Milliseconds are zero-padded to three digits, so 7 ms is written as
                        // ".007" after the culture-formatted timestamp.
                        if (!this.fileLoggerLogMilliSeconds)
                            str = msg.Timestamp.ToString();
                        else
                            str = msg.Timestamp.ToString() + "." + msg.Timestamp.Millisecond.ToString("D3");

                        if (String.IsNullOrEmpty(msg.Trace))
                            this.fileLogger.logLine(str + ": " + GetCategoryPrintName(msg.Category) + ": " + msg.Text, false);
                        else
                            this.fileLogger.logLine(str + ": " + GetCategoryPrintName(msg.Category) + ": " + msg.Trace + ": " + msg.Text, false);
                    }
                }
                catch (Exception ex)
                { }
            }

            // The name is added only when there is a subscriber and the mask lets the message
            // through. A hub with no subscribers leaves the trace unchanged.
            if ((NewMessage != null) && ((((int)msg.Category) & observerOutCategoryFilter) == 0))
            {
                // Forwarded as a copy with the trace so far, so that hubs subscribed side by side
                // do not add to each other's trace.
                Message copy = new Message(msg.Category, msg.Text, msg.Timestamp);
                copy.addTrace(msg.Trace);
                msg = copy;
                //support for hierarchical object positions
                if (!String.IsNullOrEmpty(this.Name))
                {
                    msg.addTrace(name);
                }

                try
                {
                    if (this.observerAsynchronousMode)
                    {
                        // Walks the invocation list because BeginInvoke can start only one target
                        // at a time. Every handler receives the same copy; a hub among them copies it
                        // again before adding its name.
                        foreach (MessageHandler handler in NewMessage.GetInvocationList())
                            handler.BeginInvoke(msg, null, null);
                    }
                    else
                    {
                        foreach (MessageHandler handler in NewMessage.GetInvocationList())
                        {
                            try { handler(msg); }
                            catch (Exception ex) { }
                        }
                    }
                }
                catch (Exception ex) { }
            }
        }

        /// <summary>
        /// While this is null, addMsg writes no log line and skips straight to the subscribers.
        /// </summary>
        private FileLogger fileLogger;

        public FileLogger FileLogger
        {
            get { return fileLogger; }
            set { fileLogger = value; }
        }

        private int fileLoggerCategoryFilter;

        public int FileLoggerCategoryFilter
        {
            get { return fileLoggerCategoryFilter; }
            set { fileLoggerCategoryFilter = value; }
        }


        private bool fileLoggerLogMilliSeconds;
        public bool FileLoggerLogMilliSeconds
        {
            get { return fileLoggerLogMilliSeconds; }
            set { fileLoggerLogMilliSeconds = value; }
        }


        /// <summary>
        /// Names are padded to seven characters so the log columns line up; any other category
        /// value falls back to a fixed label.
        /// </summary>
        public static string GetCategoryPrintName(MessageCategory msgCat)
        {
            switch (msgCat)
            {
                case MessageCategory.DEBUG1: return "DEBUG1 ";
                case MessageCategory.DEBUG2: return "DEBUG2 ";
                case MessageCategory.DEBUG3: return "DEBUG3 ";
                case MessageCategory.DEBUG4: return "DEBUG4 ";
                case MessageCategory.ERROR: return "ERROR  ";
                case MessageCategory.INFO: return "INFO   ";
                case MessageCategory.WARNING: return "WARNING";
                default: return "UNBEKANNT";
            }
        }
    }
}
