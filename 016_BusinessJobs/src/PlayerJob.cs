/*
 * Plays back a recorded list of log entries by feeding them one at a time into the inherited
 * service list. SetListOfLogEntries must run first. Start copies the recording into a working list
 * and primes the service list. Each later OnServiceChanged call takes the next entry off the front
 * of that list, until the list is empty or a stop request is reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using PelteNix;
using System.Threading;

namespace Business.Jobs
{
    public class PlayerJob : AbstractJob
    {
        public enum PlayerJobState { NOTHING = 0, PLAY = 1, STOP = 2, PAUSE = 3 };
        private AbstractJob wbusJob = null;
        private PlayerJobState _currentPlayerState;
        /// <summary>
        /// Set by Stop and read only in OnServiceChanged, so playback ends at the next entry that
        /// is not HexData rather than at once.
        /// </summary>
        private bool _stop;
        private List<LogEntry> listOfLogEntries = null;
        /// <summary>
        /// Working copy that playback consumes from index 0; listOfLogEntries stays whole so a
        /// later Start can copy it again.
        /// </summary>
        private List<LogEntry> ListOfLogEntriesTemp = null;

        public bool RepeatRecord { get; set; }
        public string PlayerFileName { get; set; }

        public event EventHandler PlayerStateChanged;
        public event EventHandler PlayerStopped;
        public event EventHandler<LogEntryEventArgs> CurrentServiceChanged;
        public PlayerJobState CurrentPlayerState
        {
            get
            {
                return _currentPlayerState;
            }
            private set
            {
                _currentPlayerState = value;
                if (PlayerStateChanged != null)
                {
                    PlayerStateChanged(this, new EventArgs());
                }
            }
        }

        public PlayerJob(JobID id)
            : base(id)
        {
            this.JobHandlerAdded += 
                new EventHandler<EventArgs>(OnJobHandlerAdded);
        }

        private void OnJobHandlerAdded(object sender, EventArgs eventArgs)
        {

        }

        private void StopPlayerJob(bool repeat)
        {
            // A replay that starts again keeps the job its answers are routed to.
            if (wbusJob != null && !(this.RepeatRecord & repeat))
            {
                wbusJob.StopJob();
            }
            mJobHandler.SetCommunicationState(PlayerState.Stop);
            CurrentPlayerState = PlayerJobState.STOP;
            if(this.PlayerStopped!=null)
            {
                this.PlayerStopped(this, new EventArgs());
            }

            // Only a natural end of the recording (repeat true) restarts. Because the state is
            // already STOP, Start builds a fresh copy of the whole list after blocking the calling
            // thread for 2000 ms.
            if (this.RepeatRecord & repeat)
            {
                Thread.Sleep(2000);
                this.Start();
            }
        }

        public override void OnServiceChanged()
        {
            // answers are handled in parallel tasks: one at a time takes the next entry off the working list
            lock (this)
                PlayNextEntry();
        }

        private void PlayNextEntry()
        {
            // Running out of entries is the natural end, so repeat is allowed here.
            if ((ListOfLogEntriesTemp == null) || (ListOfLogEntriesTemp.Count == 0))
            {
                StopPlayerJob(true);
                return;
            }

            LogEntry currentLog = ListOfLogEntriesTemp.First();
            // A pending stop lets HexData entries pass this check, so they are still sent; the
            // first other entry ends playback without repeat.
            if (this._stop && (currentLog.ProtocolType != ProtocolServiceType.HexData))
            {
                StopPlayerJob(false);
                return;
            }

            if (this.CurrentServiceChanged != null)
            {
                this.CurrentServiceChanged(this, new LogEntryEventArgs(currentLog));
            }

            // The entry goes to the service list under its own JobID and is removed from the
            // working list only afterward, so CurrentServiceChanged subscribers see the entry that
            // is about to be sent.
            AddLogEntryToServiceList(currentLog, currentLog.JobID);
            ListOfLogEntriesTemp.RemoveAt(0);
        }

        public List<LogEntry> ListOfLogEntries
        {
            get
            {
                return listOfLogEntries; 
            }
            private set
            {
                listOfLogEntries = value; 
            }
        }

        public int LogEntryCount
        {
            get
            {
                if(ListOfLogEntries == null)
                {
                    return 0;
                }
                return listOfLogEntries.Count;
            }
        }

        public String LastTime
        {
            get
            {
                String defaultValue = "00:00:00";
                if(ListOfLogEntries != null)
                {
                    LogEntry lastEntry = ListOfLogEntries.LastOrDefault<LogEntry>();
                    if (lastEntry != null)
                    {
                        defaultValue = lastEntry.Timestamp.ToLongTimeString();
                    }
                }
                return defaultValue;
            }
        }

        public String FirstTime
        {
            get
            {
                String defaultValue = "00:00:00";
                if (ListOfLogEntries != null)
                {
                    LogEntry firstEntry = ListOfLogEntries.FirstOrDefault<LogEntry>();
                    if (firstEntry != null)
                    {
                        defaultValue = firstEntry.Timestamp.ToLongTimeString();
                    }
                }
                return defaultValue;
            }
        }

        public String PlayTime
        {
            get
            {
                String defaultValue = "00:00:00";
                if (ListOfLogEntries != null)
                {
                    LogEntry lastEntry = ListOfLogEntries.LastOrDefault<LogEntry>();
                    if (lastEntry != null)
                    {
                        // Unlike LastTime, reads AbsTime and formats it with a custom hours,
                        // minutes and seconds pattern with escaped colons.
                        defaultValue = String.Format("{0:hh\\:mm\\:ss}", lastEntry.AbsTime);
                    }
                }
                return defaultValue;
            }
        }

        public void SetListOfLogEntries(List<LogEntry> listOfLogEntries)
        {
            if(this.ServiceList == null)
            {
                return;
            }

            // Registers each distinct JobID other than Nothing once with TelegramDataProvider,
            // before the remapping below, so entries that were Nothing are not registered as
            // Unknown by this step. The job handed back is the one seeks queue through.
            listOfLogEntries.Select(s => s.JobID).Where(s => s != JobID.Nothing).Distinct().ToList().ForEach(job => wbusJob = TelegramDataProvider.Instance.AddJob(job) as AbstractJob ?? wbusJob);
            // Changes the caller's entries in place: every entry gets the Stop send interval, and
            // Nothing becomes Unknown.
            listOfLogEntries.ForEach(l => { l.SendIntervall = ServiceSendIntervall.Stop; if (l.JobID == JobID.Nothing) l.JobID = JobID.Unknown; });


            this.ListOfLogEntries = listOfLogEntries;
            CurrentPlayerState = PlayerJobState.STOP;
        }

        public void SetNewTimestamp(DateTime time)
        {
            // Seeks by time: FindAll keeps every entry whose Timestamp is at or after the given
            // time, in recording order.
            var logEntriesToServiceList = ListOfLogEntries.FindAll(logEntry => logEntry.Timestamp >= time);

            AddLogEntryRangeToServiceList(logEntriesToServiceList, (wbusJob ?? this).JobGUID);
        }

        public void Pause()
        {
            CurrentPlayerState = PlayerJobState.PAUSE;
            mJobHandler.SetCommunicationState(PlayerState.Pause);
        }

        public void Start()
        {
            // Only a fresh start copies the recording; resuming from PAUSE keeps the working list
            // where it was.
            if((CurrentPlayerState == PlayerJobState.STOP) || (CurrentPlayerState == PlayerJobState.NOTHING))
            {
                this.ListOfLogEntriesTemp = new List<LogEntry>(ListOfLogEntries);
            }

            // Primes an empty service list with the first remaining entry so sending can begin;
            // if the working list is already empty, playback ends instead.
            if (this.ServiceList.Count == 0)
            {
                if (ListOfLogEntriesTemp.Count == 0)
                {
                    StopPlayerJob(false);
                    return;
                }
                LogEntry currentLog = ListOfLogEntriesTemp.First();
                AddLogEntryToServiceList(currentLog, currentLog.JobID);
                ListOfLogEntriesTemp.RemoveAt(0);
            }

            this._stop = false;
            CurrentPlayerState = PlayerJobState.PLAY;

            mJobHandler.SetCommunicationState(PlayerState.Play);
        }

        public override void StopJob()
        {
            if (wbusJob != null)
            {
                wbusJob.StopJob();
            }
            base.StopJob();
        }

        public void Stop()
        {
            if(this.ServiceList == null)
            {
                return;
            }

            // _stop is only checked in OnServiceChanged, so a paused player is resumed first to
            // let playback run on to that check.
            if (this.CurrentPlayerState == PlayerJobState.PAUSE)
            {
                Start();
            }
            _stop = true;
        }

        public void SetNewLogEntryByIndex(int value)
        {
            Pause();
            // Seeks by position: takes entries from index value to the end. For example, with 10
            // entries and value 3 the range is indices 3 to 9 (7 entries); value must lie between
            // 0 and Count.
            var logEntriesToServiceList = ListOfLogEntries.GetRange(value, (ListOfLogEntries.Count-value));

            AddLogEntryRangeToServiceList(logEntriesToServiceList, (wbusJob ?? this).JobGUID);
        }
    }
}
