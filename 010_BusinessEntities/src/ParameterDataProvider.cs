/*
 * The parameters known to the application, one object per parameter: telegram parsers hand new
 * values in through ChangeOrAddParameter and get back the object the views hold. ParaName members
 * are the keys of the ODX database resource whose values are the parameters' ODX short names, so
 * GetParameterID finds the ID of a short name there. Every instance serves the one shared set
 * (THIS); a protocol's own provider derives from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.MultiLanguage;

namespace Business.Entities
{
    public class ParameterDataProvider
    {
        protected static ParameterDataProvider THIS;

        private readonly Dictionary<string, LogEntryParameter> _parameters = new Dictionary<string, LogEntryParameter>();

        public ParameterDataProvider()
        {
            LogEntryParameterCategoryList = new List<LogEntryParameterCategory>();
            if (THIS == null)
                THIS = this;
        }

        public ParameterDataProvider Instance
        {
            get { return THIS; }
        }

        public event EventHandler<LogEntryParameterCategoryEventArgs> CategoryAdded;

        public List<LogEntryParameterCategory> LogEntryParameterCategoryList { get; private set; }

        public ParaName GetParameterID(string shortName)
        {
            LogEntryParameter parameter;
            lock (_parameters)
                if (_parameters.TryGetValue(shortName, out parameter))
                    return parameter.ID;
            ParaName id;
            return Enum.TryParse(Translate.GetResxNameByValue(shortName), out id) ? id : ParaName.NONE;
        }

        /// <summary>
        /// Takes the value, unit and validity of the given parameter into the known parameter of
        /// the same short name and returns that one; an unknown parameter is added and returned.
        /// </summary>
        public LogEntryParameter ChangeOrAddParameter(LogEntryParameter parameter)
        {
            string key = string.IsNullOrEmpty(parameter.ShortName) ? parameter.ID.ToString() : parameter.ShortName;
            LogEntryParameter known;
            lock (_parameters)
            {
                if (!_parameters.TryGetValue(key, out known))
                {
                    _parameters.Add(key, parameter);
                    return parameter;
                }
            }
            known.CodedValue = parameter.CodedValue;
            known.PhysicalType = parameter.PhysicalType;
            known.ShortNameValue = parameter.ShortNameValue;
            known.UnitOfMeasurementShortName = parameter.UnitOfMeasurementShortName;
            known.OdxValidity = parameter.OdxValidity;
            return known;
        }

        public LogEntryParameter GetParameter(ParaName id)
        {
            lock (_parameters)
                return _parameters.Values.FirstOrDefault(p => p.ID == id);
        }

        public LogEntryParameterCategory AddParameterCategory(string name)
        {
            LogEntryParameterCategory category = LogEntryParameterCategoryList.Find(c => c.Name == name);
            if (category != null)
                return category;
            category = new LogEntryParameterCategory(name);
            LogEntryParameterCategoryList.Add(category);
            if (CategoryAdded != null)
                CategoryAdded(this, new LogEntryParameterCategoryEventArgs(category));
            return category;
        }

        public void RemoveParameterCategory(LogEntryParameterCategory category)
        {
            if (LogEntryParameterCategoryList.Remove(category))
                category.OnIsRemoved(category);
        }

        // The error memory read from the device and the parameters marked for the customer report
        // (the services' report, 014, reads them).
        private readonly List<ErrorEntry> errorEntries = new List<ErrorEntry>();

        public List<LogEntryParameter> GetParametersByProperty(ParameterProperties property)
        {
            lock (_parameters)
                return _parameters.Values.Where(p => (p.Properties & property) == property).ToList();
        }

        /// <summary>
        /// Adds an error entry; false when one with the same code is already held.
        /// </summary>
        public bool AddErrorEntry(ErrorEntry entry)
        {
            lock (errorEntries)
            {
                if (errorEntries.Exists(e => e.ErrorCode == entry.ErrorCode))
                    return false;
                errorEntries.Add(entry);
                return true;
            }
        }

        public List<ErrorEntry> GetErrors()
        {
            lock (errorEntries)
                return new List<ErrorEntry>(errorEntries);
        }

        public void RemoveAllErrorEntries()
        {
            lock (errorEntries)
                errorEntries.Clear();
        }
    }
}
