/*
 * Collects log messages for one named source. addMsg sends each message to a file logger, to
 * observing managers, to a NewMessage event and to a list of focused messages, and each route has
 * its own category mask. A message that is active, or that needs confirmation and is not yet
 * confirmed, stays in the focused list. It leaves only when its own StateChanged event shows it
 * inactive and settled. Cyclic conditions are reported each cycle through addCyclicMsg and closed
 * by cyclePass, which logs start and end lines as content appears and disappears. Managers chain
 * through addObserver, and each forwarded copy enters the listener's own addMsg.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace AS.Logging
{
    /// <summary>
    /// Every mask starts at zero, so by default each route passes every category and no category
    /// requires confirmation.
    /// </summary>
    public class AsMessageManager
    {
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        private string name;

        public bool FireEventsAsynchronous
        {
            get { return this.fireEventsAsynchronous; }
            set { this.fireEventsAsynchronous = value; }
        }
        /// <summary>
        /// When true, fireEvent starts each handler with BeginInvoke and does not wait. When false,
        /// handlers run on the calling thread, inside any lock the caller holds.
        /// </summary>
        private bool fireEventsAsynchronous;

        public int NewMessageEventCategoryFilter
        {
            get { return this.newMessageEventCategoryFilter; }
            set { this.newMessageEventCategoryFilter = value; }
        }
        /// <summary>
        /// Bits set here suppress the NewMessage event for those categories. The event fires only
        /// when the category ANDed with this mask is zero.
        /// </summary>
        private int newMessageEventCategoryFilter;

        public AsFileLogger FileLogger
        {
            get { return this.fileLogger; }
            set { this.fileLogger = value; }
        }
        private AsFileLogger fileLogger;

        public int FileLoggerCategoryFilter
        {
            get { return this.fileLoggerCategoryFilter; }
            set { this.fileLoggerCategoryFilter = value; }
        }
        /// <summary>
        /// This mask has the same inverted sense. With 0x78, a DEBUG2 message gives 0x10 &amp; 0x78
        /// = 0x10 and is not written, while INFO gives 0x04 &amp; 0x78 = 0 and is written.
        /// </summary>
        private int fileLoggerCategoryFilter;

        public bool FileLoggerLogMilliSeconds
        {
            get { return this.fileLoggerLogMilliSeconds; }
            set { this.fileLoggerLogMilliSeconds = value; }
        }
        /// <summary>
        /// Appends the milliseconds, zero-padded to three digits, after the timestamp text, so 7 ms
        /// becomes ".007".
        /// </summary>
        private bool fileLoggerLogMilliSeconds;

        public int ObserverOutCategoryFilter
        {
            get { return this.observerOutCategoryFilter; }
            set { this.observerOutCategoryFilter = value; }
        }
        /// <summary>
        /// Suppresses matching categories before copies are forwarded to observing managers.
        /// </summary>
        private int observerOutCategoryFilter;

        public int ObserverInCategoryFilter
        {
            get { return this.observerInCategoryFilter; }
            set { this.observerInCategoryFilter = value; }
        }
        /// <summary>
        /// Suppresses matching categories arriving from managers this one observes; the check is in
        /// newMessageAsObserver.
        /// </summary>
        private int observerInCategoryFilter;

        public int UnconfirmedMessageFocusedCategories
        {
            get { return this.unconfirmedMessageFocusedCategories; }
            set { this.unconfirmedMessageFocusedCategories = value; }
        }
        /// <summary>
        /// Unlike the filters, bits set here select. A category sharing any bit with this mask must
        /// be confirmed, and it stays focused until it is.
        /// </summary>
        private int unconfirmedMessageFocusedCategories;


        /// <summary>
        /// Holds one entry per addObserver call. Each entry keeps the subscribed delegate so
        /// removeObserver can unsubscribe that same one.
        /// </summary>
        private List<ObserverItem> observer = new List<ObserverItem>();

        #region message observer item

        /// <summary>
        /// Equality compares only the listening manager, so List.Remove drops the first entry for
        /// that manager whatever its handler.
        /// </summary>
        private class ObserverItem : IEquatable<ObserverItem>
        {
            public readonly AsMessageManager msgMgr;
            public readonly AsMessageEventHandler eventHandler;

            public ObserverItem(AsMessageManager msgMgr, AsMessageEventHandler eventHandler)
            {
                this.msgMgr = msgMgr;
                this.eventHandler = eventHandler;
            }

            public bool Equals(ObserverItem other)
            {
                return (this.msgMgr == other.msgMgr);
            }
        }

        #endregion


        /// <summary>
        /// Pairs a message with the handler subscribed to its StateChanged event. It also records
        /// whether confirmation was required when the message was added, so later changes to the
        /// mask do not affect it.
        /// </summary>
        private class FocusedMessage
        {
            public readonly AsMessage msg;
            public readonly AsMessageEventHandler stateChangedHandler;
            public readonly bool mustBeConfirmed;

            public FocusedMessage(AsMessage msg, AsMessageEventHandler stateChangedHandler, bool mustBeConfirmed)
            {
                this.msg = msg;
                this.stateChangedHandler = stateChangedHandler;
                this.mustBeConfirmed = mustBeConfirmed;
            }

        }


        /// <summary>
        /// Guarded by focusedMsgsLock. Entries are added in addMsg and removed only in
        /// focusedMessageStateChanged.
        /// </summary>
        private List<FocusedMessage> focusedMsgs = new List<FocusedMessage>();
        private object focusedMsgsLock = new object();

        #region focused messages

        public int FocusedMessageCount
        {
            get
            {
                int ret;
                lock (focusedMsgsLock)
                {
                    ret = focusedMsgs.Count;
                }
                return ret;
            }
        }
        
        public int ActiveMessageCount
        {
            get { return this.activeMsgCount; }
        }
        /// <summary>
        /// Written under focusedMsgsLock: incremented in addMsg and recomputed from the whole list
        /// by refreshFocusedMessageListCounter.
        /// </summary>
        private int activeMsgCount;

        public int UnconfirmedMessageCount
        {
            get { return this.unconfirmedMsgCount; }
        }
        private int unconfirmedMsgCount;

        /// <summary>
        /// Returns a new list on every call, so the caller may change it freely; the messages in it
        /// are the same objects the focused list holds.
        /// </summary>
        public List<AsMessage> FocusedMessages
        {
            get
            {
                List<AsMessage> ret;
                lock (focusedMsgsLock)
                {
                    ret = new List<AsMessage>(focusedMsgs.Count);
                    foreach (FocusedMessage fm in focusedMsgs)
                    {
                        ret.Add(fm.msg);
                    }
                }
                return ret;
            }
        }

        public List<AsMessage> ActiveMessages
        {
            get
            {
                List<AsMessage> ret;
                lock (focusedMsgsLock)
                {
                    ret = new List<AsMessage>();
                    foreach (FocusedMessage fm in focusedMsgs)
                    {
                        if (fm.msg.IsActive)
                        {
                            ret.Add(fm.msg);
                        }
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Uses the flag recorded when each message was added, not the current
        /// UnconfirmedMessageFocusedCategories.
        /// </summary>
        public List<AsMessage> UnconfirmedMessages
        {
            get
            {
                List<AsMessage> ret;
                lock (focusedMsgsLock)
                {
                    ret = new List<AsMessage>();
                    foreach (FocusedMessage fm in focusedMsgs)
                    {
                        if (fm.mustBeConfirmed && !fm.msg.IsConfirmed)
                        {
                            ret.Add(fm.msg);
                        }
                    }
                }
                return ret;
            }
        }
        
        #endregion


        #region cyclic messages

        /// <summary>
        /// Holds the content-equal messages seen in earlier passes, keeping the first instance of
        /// each. cyclePass sets that instance inactive when its content is no longer reported.
        /// </summary>
        private List<AsMessage> actMsgsLastCycle = new List<AsMessage>();
        private object actMsgsLastCycleLock = new object();
        /// <summary>
        /// Holds the messages reported since the last cyclePass, at most one per content; cyclePass
        /// removes each one it matches.
        /// </summary>
        private List<AsMessage> actMsgsThisCycle = new List<AsMessage>();
        private object actMsgsThisCycleLock = new object();

        #endregion


        public event AsMessageEventHandler NewMessage;
        public event AsMessageEventHandler FocusedMessageAdded;
        public event AsMessageEventHandler FocusedMessageRemoved;
        public event AsMessageEventHandler FocusedMessageStateChanged;
        /// <summary>
        /// Private, so it is filled only through addObserver and removeObserver. Each subscriber is
        /// another manager's newMessageAsObserver.
        /// </summary>
        private event AsMessageEventHandler NewMessageToObservers;


        public AsMessageManager(string name)
        {
            this.name = name;
        }


        public AsMessage addMsg(AsMessageCategory msgCat, string msgText)
        {
            AsMessage msg = new AsMessage(msgCat, msgText);
            addMsg(msg);
            return msg;
        }

        public void addMsg(AsMessage msg)
        {
            // A message that already carries a source keeps it. Otherwise it takes this manager's
            // name, or an empty string when the name is null.
            if (msg.Source == null)
            {
                msg.setSource(name ?? String.Empty);
            }

            // log to file
            if (!msg.IsActive && fileLogger != null
            && ((int)msg.Category & fileLoggerCategoryFilter) == 0)
            {
                // Only inactive messages are written, and only when a logger is set and the file
                // mask does not suppress the category. Any exception from formatting or writing is
                // swallowed, so the remaining routes still run.
                try
                {
                    // Lines take the form time: CATEGORY: text, or time: CATEGORY: trace: text
                    // when a trace is set. Category names are padded to seven characters so the
                    // text columns line up.
                    String strTime = (fileLoggerLogMilliSeconds)
                                    ? msg.Timestamp.ToString() + '.' + msg.Timestamp.Millisecond.ToString("D3")
                                    : msg.Timestamp.ToString();
                    if (String.IsNullOrEmpty(msg.Trace))
                    {
                        fileLogger.logLine(strTime + ": " + GetCategoryPrintName(msg.Category) + ": "
                                            + msg.Text,
                                            false);
                    }
                    else
                    {
                        fileLogger.logLine(strTime + ": " + GetCategoryPrintName(msg.Category) + ": "
                                            + msg.Trace + ": "
                                            + msg.Text,
                                            false);
                    }
                }
                catch
                { }
            }

            // if msg will be added to FocusedMessageList
            bool msgMustBeConfirmed = ((int)msg.Category & unconfirmedMessageFocusedCategories) > 0;
            // Take the mask 0x01. An inactive, unconfirmed ERROR needs confirmation and is
            // published. An inactive INFO needs none and is never focused.
            bool msgWillBePublished = msg.IsActive || (msgMustBeConfirmed && !msg.IsConfirmed);

            FocusedMessage fMsg = null;
            if (msgWillBePublished)
            {
                // The handler is stored with the entry so focusedMessageStateChanged can
                // unsubscribe exactly this delegate.
                fMsg = new FocusedMessage(msg, focusedMessageStateChanged, msgMustBeConfirmed);
                if (msgMustBeConfirmed)
                {
                    // Called before the handler is attached, so any StateChanged this may raise
                    // does not reach this manager.
                    msg.requestedConfirmation();
                }

                // register msg as focused message
                msg.StateChanged += fMsg.stateChangedHandler;
                // Only the new entry is counted here; the counters are rebuilt from the whole list
                // whenever a focused message changes state.
                lock (focusedMsgsLock)
                {
                    focusedMsgs.Add(fMsg);
                    if (msg.IsActive)
                    {
                        activeMsgCount++;
                    }
                    if (msgMustBeConfirmed && !msg.IsConfirmed)
                    {
                        unconfirmedMsgCount++;
                    }
                }
            }

            // notify observers
            if (NewMessageToObservers != null
            && ((int)msg.Category & observerOutCategoryFilter) == 0)
            {
                // The manager's name is added to the clone's trace, and msg itself is left as it
                // was logged here. The clone goes through each listener's addMsg, which can
                // forward it again to that listener's own observers.
                AsMessage msg2 = msg.clone();
                if (!String.IsNullOrEmpty(name))
                {
                    msg2.addTrace(name);
                }
                fireEvent(NewMessageToObservers, msg2);
            }

            // fire new message event if it won't be published in focused msg mode
            if (!msg.IsActive && NewMessage != null
            && ((int)msg.Category & newMessageEventCategoryFilter) == 0)
            {
                // Only active messages are held back here. An inactive message that needs
                // confirmation fires both NewMessage and FocusedMessageAdded.
                fireEvent(NewMessage, msg);
            }

            // fire new focused msg event if msg will be published
            if (msgWillBePublished && this.FocusedMessageAdded != null)
            {
                // Fired after the entry is listed and counted, so handlers reading the lists or
                // counts see it.
                fireEvent(this.FocusedMessageAdded, msg);
            }
        }


        public AsMessage addCyclicMsg(AsMessageCategory msgCat, string msgText)
        {
            AsMessage msg = new AsMessage(msgCat, msgText);
            addCyclicMsg(msg);
            return msg;
        }

        /// <summary>
        /// Each cycle the caller reports every condition still present. Messages are matched by
        /// content through isEqualByContent, so the first instance is the one kept and focused, and
        /// later repeats only mark the content as present this cycle.
        /// </summary>
        public void addCyclicMsg(AsMessage msg)
        {
            if (msg.Source == null)
            {
                msg.setSource(name ?? String.Empty);
            }
            // Set active before any check, so a repeat handed back to the caller is active too,
            // though cyclePass only ever sets the tracked first instance inactive.
            msg.setActive();
            // Both cycle methods take the two locks in the same order, this cycle then last cycle,
            // so they cannot deadlock each other. addMsg and the events it fires run while both
            // locks are held.
            lock (actMsgsThisCycleLock)
            {
                lock (actMsgsLastCycleLock)
                {
                    if (!isSameMessageInList(actMsgsThisCycle, msg))
                    {
                        actMsgsThisCycle.Add(msg);
                        if (!isSameMessageInList(actMsgsLastCycle, msg))
                        {
                            // New content first gets a BEGINN: line marked confirmed, so that line
                            // is not held for confirmation. The message itself then goes through
                            // addMsg, where being active makes it focused.
                            AsMessage msgBegin = new AsMessage(msg.Category, "BEGINN: " + msg.Text);
                            msgBegin.setConfirmed();
                            this.addMsg(msgBegin);
                            actMsgsLastCycle.Add(msg);
                            this.addMsg(msg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs once at the end of each cycle. Tracked content that was not reported again gets an
        /// ENDE line, is dropped from tracking and is set inactive; tracked content that was
        /// reported stays, and its match leaves this cycle's list. For example, A reported in cycle
        /// 1 is kept by cyclePass, and A missing in cycle 2 makes cyclePass log ENDE  : A and set A
        /// inactive.
        /// </summary>
        public void cyclePass()
        {
            lock (actMsgsThisCycleLock)
            {
                lock (actMsgsLastCycleLock)
                {
                    int i = 0;
                    while (i < actMsgsLastCycle.Count)
                    {
                        AsMessage mi = actMsgsLastCycle[i];
                        AsMessage mj = getSameMessageFromList(actMsgsThisCycle, mi);
                        // i advances only on a match, because RemoveAt shifts the next entry into
                        // position i.
                        if (mj == null)
                        {
                            AsMessage msgEnde = new AsMessage(mi.Category, "ENDE  : " + mi.Text);
                            msgEnde.setConfirmed();
                            this.addMsg(msgEnde);
                            actMsgsLastCycle.RemoveAt(i);
                            // Set inactive after leaving tracking. focusedMessageStateChanged
                            // decides whether it also leaves the focused list, which further
                            // requires confirmation when that was required.
                            mi.setInactive();
                        }
                        else
                        {
                            actMsgsThisCycle.Remove(mj);
                            i++;
                        }
                    }
                }
            }
        }

        public void logActiveMessages()
        {
            // Walks a snapshot taken under the lock, so the addMsg calls below, which may add
            // focused entries, do not alter the list being walked.
            List<AsMessage> msgList = this.ActiveMessages;
            foreach (AsMessage msg in msgList)
            {
                // Each summary line is a new message that copies the category and trace.
                // setConfirmed keeps it from being held for confirmation even when its category is
                // in the confirmation mask.
                AsMessage msgActive = new AsMessage(msg.Category, "AKTIV : " + msg.Text, msg.Trace);
                msgActive.setConfirmed();
                this.addMsg(msgActive);
            }
        }

        public void logUnconfirmedMessages()
        {
            List<AsMessage> msgList = this.UnconfirmedMessages;
            foreach (AsMessage msg in msgList)
            {
                // Same pattern with an UNBEST: prefix, listing the messages still awaiting
                // confirmation.
                AsMessage msgInactive = new AsMessage(msg.Category, "UNBEST: " + msg.Text, msg.Trace);
                msgInactive.setConfirmed();
                this.addMsg(msgInactive);
            }
        }

        public void addObserver(AsMessageManager listeningMsgMgr)
        {
            // The delegate is created once and stored so removeObserver can unsubscribe it. Adding
            // the same manager twice subscribes it twice, and each removeObserver call removes
            // one.
            ObserverItem oi = new ObserverItem(listeningMsgMgr, listeningMsgMgr.newMessageAsObserver);
            NewMessageToObservers += oi.eventHandler;
            observer.Add(oi);
        }

        public void removeObserver(AsMessageManager listeningMsgMgr)
        {
            ObserverItem matchingOI = null;
            foreach (ObserverItem oi in observer)
            {
                if (oi.msgMgr == listeningMsgMgr)
                {
                    matchingOI = oi;
                    break;
                }
            }
            // A manager that is not observing is ignored.
            if (matchingOI == null)
            {
                return;
            }

            NewMessageToObservers -= matchingOI.eventHandler;
            observer.Remove(matchingOI);
        }

        #region private

        private void newMessageAsObserver(object sender, AsMessage msg)
        {
            // Incoming messages whose category shares a bit with the in-mask are dropped. The rest
            // enter this manager's addMsg exactly like local messages.
            if (((int)msg.Category & observerInCategoryFilter) != 0)
            {
                return;
            }
            this.addMsg(msg);
        }


        /// <summary>
        /// Handles StateChanged from every focused message. Under the lock it finds the entry by
        /// reference and drops it once the message is inactive and either confirmed or not
        /// requiring confirmation, then rebuilds both counters. The events fire after the lock is
        /// released: state change first, then removal.
        /// </summary>
        private void focusedMessageStateChanged(object sender, AsMessage msg)
        {
            bool removedFromList = false;

            lock (focusedMsgsLock)
            {
                FocusedMessage fMsg = null;
                foreach (FocusedMessage fm in focusedMsgs)
                {
                    if (fm.msg == msg)
                    {
                        fMsg = fm;
                        break;
                    }
                }

                // An inactive ERROR that required confirmation stays until it is confirmed, and an
                // active message stays whatever its confirmation.
                if (fMsg != null && !msg.IsActive)
                {
                    if (msg.IsConfirmed || !fMsg.mustBeConfirmed)
                    {
                        // unregister msg as focused message
                        msg.StateChanged -= fMsg.stateChangedHandler;
                        focusedMsgs.Remove(fMsg);
                        refreshFocusedMessageListCounter();
                        removedFromList = true;
                    }
                }
                if (fMsg != null)
                {
                    refreshFocusedMessageListCounter();
                }
            }

            // fire event if msg state changed
            if (FocusedMessageStateChanged != null)
            {
                // Fired on every call, whether or not the message was found in the focused list.
                fireEvent(FocusedMessageStateChanged, msg);
            }

            // fire event if msg removed from focused list
            if (removedFromList && FocusedMessageRemoved != null)
            {
                fireEvent(FocusedMessageRemoved, msg);
            }
        }


        /// <summary>
        /// Fires the event to each of its handlers in turn, asynchronously or synchronously as set;
        /// a handler that fails does not keep the message from the others.
        /// </summary>
        private void fireEvent(AsMessageEventHandler evt, AsMessage msg)
        {
            foreach (AsMessageEventHandler handler in evt.GetInvocationList())
            {
                try
                {
                    if (fireEventsAsynchronous)
                    {
                        // In both modes the sender passed on is this manager, not the object that
                        // raised any earlier event.
                        handler.BeginInvoke(this, msg, null, null);
                    }
                    else
                    {
                        handler(this, msg);
                    }
                }
                catch
                { }
            }
        }


        /// <summary>
        /// Returns the first entry equal by content through isEqualByContent, not by reference, or
        /// null when none matches or the list is empty.
        /// </summary>
        private AsMessage getSameMessageFromList(List<AsMessage> msgList, AsMessage msg)
        {
            foreach (AsMessage m in msgList)
            {
                if (msg.isEqualByContent(m))
                {
                    return m;
                }
            }
            return null;
        }

        private bool isSameMessageInList(List<AsMessage> msgList, AsMessage msg)
        {
            return (getSameMessageFromList(msgList, msg) != null);
        }


        /// <summary>
        /// Recounts from scratch rather than adjusting, so the counts follow changes made on the
        /// messages themselves. Monitor locks are re-entrant, so calling this while already holding
        /// focusedMsgsLock does not block.
        /// </summary>
        private void refreshFocusedMessageListCounter()
        {
            int actCountNew = 0;
            int unconfCountNew = 0;
            lock (focusedMsgsLock)
            {
                foreach (FocusedMessage fMsg in focusedMsgs)
                {
                    if (fMsg.msg.IsActive)
                    {
                        actCountNew++;
                    }
                    if (fMsg.mustBeConfirmed && !fMsg.msg.IsConfirmed)
                    {
                        unconfCountNew++;
                    }
                }
                activeMsgCount = actCountNew;
                unconfirmedMsgCount = unconfCountNew;
            }
        }

        /// <summary>
        /// Matches exact values only. An alias such as TRAFFIC equals DEBUG3 and prints DEBUG3,
        /// while a combined value such as ERROR|WARNING (0x03) or any unnamed value falls to the
        /// default.
        /// </summary>
        public static String GetCategoryPrintName(AsMessageCategory msgCat)
        {
            switch (msgCat)
            {
                case AsMessageCategory.DEBUG1:
                    return "DEBUG1 ";

                case AsMessageCategory.DEBUG2:
                    return "DEBUG2 ";

                case AsMessageCategory.DEBUG3:
                    return "DEBUG3 ";

                case AsMessageCategory.DEBUG4:
                    return "DEBUG4 ";

                case AsMessageCategory.ERROR:
                    return "ERROR  ";

                case AsMessageCategory.INFO:
                    return "INFO   ";

                case AsMessageCategory.WARNING:
                    return "WARNING";

                default:
                    return "UNBEKANNT";
            }
        }

        #endregion

    }
}
