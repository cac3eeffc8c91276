/*
 * Wraps a message's category, text, timestamp, source and active/confirmed/confirm-requested state
 * in a private MessageCore, adding a per-wrapper trace string. Copies made through the copy
 * constructor or clone share one core, so a state change made through any copy is seen by all of
 * them. Each wrapper subscribes to its core's StateChanged event and re-raises its own
 * StateChanged, passing itself. Equals tests whether two wrappers share a core, CompareTo orders
 * by timestamp, and isEqualByContent compares category, text and source.
 */
using System;

namespace AS.Logging
{
    public class AsMessage : IComparable<AsMessage>, IEquatable<AsMessage>
    {
        internal event AsMessageEventHandler StateChanged;

        /// <summary>
        /// Shared by reference between a message and every copy made from it, so the state flags
        /// and Source are common to all of them.
        /// </summary>
        private readonly MessageCore core;

        public AsMessageCategory Category { get { return core.Category; } }
        public string Text { get { return core.Text; } }
        public DateTime Timestamp { get { return core.Timestamp; } }

        public string Source { get { return core.Source; } }

        public bool IsActive { get { return core.IsActive; } }
        public bool IsConfirmed { get { return core.IsConfirmed; } }
        public bool IsConfirmRequested { get { return core.IsConfirmRequested; } }

        /// <summary>
        /// Unlike the core, the trace belongs to this wrapper alone, so addTrace on a clone leaves
        /// the original's trace unchanged.
        /// </summary>
        string trace = string.Empty;
        public string Trace { get { return trace; } }


        public AsMessage(
            AsMessageCategory category,
            string            text)
        {
            core = new MessageCore(category, text, DateTime.Now);
            connectToCoreEvents();
        }
        public AsMessage(
            AsMessageCategory category,
            string text,
            DateTime timestamp)
        {
            core = new MessageCore(category, text, timestamp);
            connectToCoreEvents();
        }
        public AsMessage(
            AsMessageCategory   category,
            string              text,
            string              trace)
        {
            core = new MessageCore(category, text, DateTime.Now);
            this.trace = trace;
            connectToCoreEvents();
        }
        public AsMessage(
            AsMessageCategory category,
            string   text,
            DateTime timestamp,
            string   trace)
        {
            core = new MessageCore(category, text, timestamp);
            this.trace = trace;
            connectToCoreEvents();
        }
        public AsMessage(
            AsMessage msg)
        {
            // The core is shared, not duplicated; only the trace string reference is copied.
            core = msg.core;
            trace = msg.trace;
            connectToCoreEvents();
        }

        private void connectToCoreEvents()
        {
            // Every wrapper adds its own handler to the shared core, so one core change raises
            // StateChanged on each wrapper sharing that core.
            core.StateChanged += new AsMessageCoreEventHandler(reportCoreEvents);
        }
        void reportCoreEvents(MessageCore sender)
        {
            if (StateChanged != null)
            {
                // The wrapper is passed as both arguments, so listeners receive the wrapper object
                // rather than the hidden core.
                StateChanged(this, this);
            }
        }
        internal void addTrace(string newPart)
        {
            if (string.IsNullOrEmpty(newPart))
                return;

            // New parts are prepended with a dot: a trace of "B" followed by addTrace("A") gives
            // "A.B". Null or empty parts are ignored.
            if (string.IsNullOrEmpty(trace))
                trace = newPart;
            else
                trace = newPart + "." + trace;
        }

        internal void setSource(string source)
        {
            core.Source = source;
        }
        internal void setActive()
        {
            core.setActive();
        }
        internal void setInactive()
        {
            core.setInactive();
        }
        public void setConfirmed()
        {
            core.setConfirmed();
        }
        internal void requestedConfirmation()
        {
            core.requestedConfirmation();
        }
        public AsMessage clone()
        {
            return new AsMessage(this);
        }

        public override string ToString()
        {
            return Category.ToString() + ": " + Text;
        }


        public int CompareTo(AsMessage other)
        {
            // Orders by timestamp alone; other must not be null, since its Timestamp is read
            // directly.
            return Timestamp.CompareTo(other.Timestamp);
        }

        public bool Equals(AsMessage other)
        {
            // Identity test on the shared core: a message and its clones are equal, while two
            // messages built separately with the same content are not.
            return core == other.core;
        }

        public bool isEqualByContent(AsMessage other)
        {
            // Source is compared only when both sides have one; otherwise category and text
            // decide. Timestamp is never compared here.
            if (Source != null && other.Source != null)
            {
                return Category == other.Category
                    && Text.CompareTo(other.Text) == 0
                    && Source.CompareTo(other.Source) == 0;
            }

            return Category == other.Category
                && Text.CompareTo(other.Text) == 0;
        }


        #region Message Core
        delegate void AsMessageCoreEventHandler(MessageCore sender);

        class MessageCore
        {
            readonly AsMessageCategory category;
            readonly string text;
            readonly DateTime timestamp;
            string source;

            bool active;
            bool confirmed;
            bool confirmRequested;


            public event AsMessageCoreEventHandler StateChanged;

            public AsMessageCategory Category { get { return category; } }
            public string Text { get { return text; } }
            public DateTime Timestamp { get { return timestamp; } }
            public string Source
            {
                get { return source; }
                set{source = value;}
            }

            public bool IsActive { get { return active; } }
            public bool IsConfirmed { get { return confirmed; } }
            public bool IsConfirmRequested { get { return confirmRequested; } }


            public MessageCore(
                AsMessageCategory category,
                string text,
                DateTime timestamp)
            {
                this.category = category;
                // A null text is stored as an empty string, so Text is never null and the
                // Text.CompareTo calls in isEqualByContent cannot fail on it.
                this.text = text ?? string.Empty;
                this.timestamp = timestamp;
            }


            public void setActive()
            {
                // The event fires only on a real transition, so repeated calls with no change
                // notify nobody.
                if (active)
                    return;

                active = true;
                reportStateChanged();
            }
            public void setInactive()
            {
                if (!active)
                    return;

                active = false;
                reportStateChanged();
            }
            public void setConfirmed()
            {
                // Confirmation is one-way: no member of this class clears confirmed or
                // confirmRequested once they are set.
                if (confirmed)
                    return;

                confirmed = true;
                reportStateChanged();
            }
            public void requestedConfirmation()
            {
                if (confirmRequested)
                    return;

                confirmRequested = true;
                reportStateChanged();
            }

            private void reportStateChanged()
            {
                if (StateChanged != null)
                {
                    StateChanged(this);
                }
            }
        }
        #endregion Message Core

    } // AsMessage
}
