/*
 * Groups log entry parameters under a named category, keeping a thread-safe set of distinct
 * parameters and a Count of the enabled ones, and raises events when a parameter is added or
 * removed. AddParameter and RemoveParameter both recompute Count from the whole dictionary before
 * raising their event, and Clear removes each parameter through RemoveParameter, so every removal
 * raises ParameterRemoved. The parameter dictionary and the event subscribers are excluded from
 * serialization, and the dictionary is recreated empty afterwards, so a deserialized category
 * keeps Name and Count but holds no parameters.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Business.Entities
{
    [Serializable]
    public class LogEntryParameterCategory
    {
        /// <summary>
        /// The field-targeted attribute applies to the compiler-generated delegate field, so
        /// subscribers are not serialized along with the category.
        /// </summary>
        [field: NonSerializedAttribute()]
        public event EventHandler<LogEntryParameterEventArgs> ParameterRemoved;

        [field: NonSerializedAttribute()]
        public event EventHandler<LogEntryParameterEventArgs> ParameterAdded;

        [field: NonSerializedAttribute()]
        public event EventHandler<LogEntryParameterCategoryEventArgs> IsRemoved;

        public void OnIsRemoved(LogEntryParameterCategory category)
        {
            if (IsRemoved != null)
            {
                IsRemoved(this, new LogEntryParameterCategoryEventArgs(category));
            }
        }

        private void OnParameterRemoved(LogEntryParameter logEntryParameter)
        {
            if (ParameterRemoved != null)
            {
                ParameterRemoved(this, new LogEntryParameterEventArgs(logEntryParameter));
            }
        }

        private void OnParameterAdded(LogEntryParameter logEntryParameter)
        {
            if (ParameterAdded != null)
            {
                ParameterAdded(this, new LogEntryParameterEventArgs(logEntryParameter));
            }
        }

        public string Name
        {
            get;
            set;
        }

        private int _count = 0;
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }

        public string Fullname
        {
            get
            {
                // Name "Errors" with Count 3 gives "Errors(3)".
                return Name + "(" + Count + ")";
            }
        }

        public override string ToString()
        {
            return Fullname;
        }


        /// <summary>
        /// Each parameter is its own key, so one equal to a stored parameter counts as a duplicate.
        /// </summary>
        [NonSerialized]
        private ConcurrentDictionary<LogEntryParameter, LogEntryParameter> _listOfParameter = new ConcurrentDictionary<LogEntryParameter, LogEntryParameter>();

        public LogEntryParameterCategory(string name)
        {
            Name = name;
        }

        [OnDeserialized]
        private void OnDeserializedInitialize(StreamingContext context)
        {
            // Field initializers do not run during deserialization, so without this step the
            // dictionary would be null after a round trip.
            _listOfParameter = new ConcurrentDictionary<LogEntryParameter, LogEntryParameter>();
        }

        public void AddParameter(LogEntryParameter parameter, int index = -1)
        {
            LogEntryParameter existingParameter;
            // A duplicate returns silently, leaving Count unchanged and raising no event.
            if (_listOfParameter.TryGetValue(parameter, out existingParameter))
                return;

            if (!_listOfParameter.TryAdd(parameter, parameter))
                return;
            
            // Only enabled parameters are counted, e.g. three stored with two enabled gives Count
            // 2.
            Count = _listOfParameter.Count(kvp => kvp.Value.Enabled == true);
            
            OnParameterAdded(parameter);
        }

        public void RemoveParameter(LogEntryParameter parameter)
        {
            // Returns with no effect when the dictionary is null.
            if (_listOfParameter == null)
                return;

            LogEntryParameter existingParameter;
            if (!_listOfParameter.TryRemove(parameter, out existingParameter))
                return;

            Count = _listOfParameter.Count(kvp => kvp.Value.Enabled == true);

            // The event carries the instance taken out of the dictionary, not necessarily the
            // argument passed in.
            OnParameterRemoved(existingParameter);
        }

        public void Clear()
        {
            // Takes a snapshot first, so removals do not change the collection being walked.
            LogEntryParameter[] parameters = _listOfParameter.Values.ToArray();
            for (int i = 0; i < parameters.Count(); i++)
            {
                RemoveParameter(parameters[i]);
            }
        }
    }
}
