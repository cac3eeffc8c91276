/*
 * Requests identifier data from a device over W-BUS and stores the answers as identifier values.
 * GetOfferedIdentifier and GetIdentifier queue a mode 50 (device) or mode 51 (tester) service. The
 * constructor maps the translated answer service names to handlers. CheckIdentifierFromSG marks
 * the offered identifiers as active, and CheckIdentifier stores the read values in the data
 * provider. Each handler then raises its event. GetIdentifier and CheckIdentifier share the
 * per-service filter in requestedIdentifiers: it is written under the request's ShortName and read
 * under the answer's ServiceShortName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Protocol.WBUS.Properties;
using Business.Jobs;
using Business.Entities;
using Business.MultiLanguage;

namespace Protocol.WBUS {
    public partial class IdentifierJob : AbstractJob {
    	/// <summary>
    	/// Raised by CheckIdentifier after the answer's parameters have been replaced by the
    	/// entries the data provider returned.
    	/// </summary>
    	public event EventHandler<LogEntryEventArgs> IdentifierUpdated;
    	/// <summary>
    	/// Raised by CheckIdentifierFromSG once only the offered data parameters are left in the
    	/// entry.
    	/// </summary>
    	public event EventHandler<LogEntryEventArgs> IdentifierIdsUpdated;
    	public event EventHandler<DeviceStateEventArgs> DeviceStateChanged;
    	
    	private DateTime? timeStart = null;
    	private WBusParameterDataProvider dataProvider;
    	
    	/// <summary>
    	/// Optional; CheckIdentifier checks it for null. A function receives the single parameter,
    	/// its identifier type and the answer's send interval, and may return any number of
    	/// parameters to store.
    	/// </summary>
    	protected Dictionary<ParaName, Func<List<LogEntryParameter>, IdentifierType, ServiceSendIntervall, List<LogEntryParameter>>> parameterInterpretations { get; set; }
    	
        public IdentifierJob(JobID id)
            : base(id)
        {
            dataProvider = new WBusParameterDataProvider();

            // Only the exact type DeviceUniTimer gets no answer handlers; derived types of other
            // classes all get the four mappings.
            if (!this.GetType().Equals(typeof(DeviceUniTimer)))
            {
                var dict = new Dictionary<string, Action<LogEntry>>();
                // Keys are translated resource texts, so matching follows the current language;
                // two services translating to the same text would make Add throw.
                dict.Add(Translate.GetRes<string>(() => Resource_ODX_Database.SERVICE_Status_Betriebsdaten_IDs_abfragen), logEntry => CheckIdentifierFromSG(logEntry, IdentifierType.Field));
                dict.Add(Translate.GetRes<string>(() => Resource_ODX_Database.SERVICE_Identifikationsdaten_Einstellungen_IDs_abfragen), logEntry => CheckIdentifierFromSG(logEntry, IdentifierType.Setting));
                dict.Add(Translate.GetRes<string>(() => Resource_ODX_Database.SERVICE_Identifikationsdaten_Einstellungen_lesen), CheckIdentifier);
                dict.Add(Translate.GetRes<string>(() => Resource_ODX_Database.SERVICE_Status_Betriebsdaten_lesen), CheckIdentifier);

                Actions = dict;
            }
        }

        /// <summary>
        /// Minute, hour and second parameters whose Value parses as an integer get a ShortNameValue
        /// of at least two digits: 7 becomes "07", 123 stays "123". Only arg[0] is then tagged with
        /// paraName and returned, so an empty arg throws.
        /// </summary>
        protected List<LogEntryParameter> InterpreteParameter(ServiceSendIntervall sendInterval, List<LogEntryParameter> arg, ParaName paraName, IdentifierType type = IdentifierType.ManuellEingabe)
        {
            var result = new List<LogEntryParameter>();

            // make adaptions here generell for all parameters befor switch statement
            // if we use std-Units 
            arg.FindAll(p =>
                p.UnitOfMeasurementShortName == Translate.GetRes(() => Properties.Resource_ODX_Database.UNIT_Minute)
                || p.UnitOfMeasurementShortName == Translate.GetRes(() => Properties.Resource_ODX_Database.UNIT_Stunde)
                || p.UnitOfMeasurementShortName == Translate.GetRes(() => Properties.Resource_ODX_Database.UNIT_Sekunde)).ForEach(
                    p =>
                    {
                        // use format valids as 00:07:16
                        int val;
                        if (Int32.TryParse(p.Value, out val))
                        {
                            p.ShortNameValue = val.ToString("00");
                        }
                    });
            arg[0].ID = paraName;
            result.Add(arg[0]);
            return result;
        }

        /// <summary>
        /// Length gives the record count and is removed before slicing, so the remaining items form
        /// records of paraName.Length each. For example, Length "2" and three names take arg[0..2]
        /// and arg[3..5]. Without a Length parameter nothing is returned. A non-numeric length, or
        /// fewer items than records times names, throws.
        /// </summary>
        protected List<LogEntryParameter> InterpreteParameter(ServiceSendIntervall sendInterval, List<LogEntryParameter> arg, ParaName[] paraName, Boolean hasArray)
        {
            List<LogEntryParameter> tmpList = new List<LogEntryParameter>();
            LogEntryParameter lep = arg.Find(p => p.ParameterType == ParameterType.Length);

            Int32 iLength = (lep != null) ? Int32.Parse(lep.ShortNameValue) : 0;
            if (lep != null)
            { arg.Remove(lep); }

            for (Int32 i = 0; i < iLength; i++)
            {
                List<LogEntryParameter> valList = arg.GetRange((i * paraName.Length), paraName.Length);
                // Passing IdentifierType.Normal selects the name-array overload below, not this
                // one.
                List<LogEntryParameter> tmpParameterList = InterpreteParameter(sendInterval, valList, paraName, IdentifierType.Normal);

                if ((tmpParameterList != null) && (tmpParameterList.Count > 0))
                {
                    // The records share parameter objects with arg, so cloning keeps the returned
                    // items apart from the input.
                    tmpList.AddRange(DeepCopy<IEnumerable<LogEntryParameter>>.Clone(tmpParameterList));
                }
            }

            return tmpList;
        }

        /// <summary>
        /// The same arg goes to every name, and each call re-tags arg[0]. The clone is taken before
        /// the next name overwrites the ID, so names {A, B} yield two copies of arg[0], one with ID
        /// A and one with ID B.
        /// </summary>
        protected List<LogEntryParameter> InterpreteParameter(ServiceSendIntervall sendInterval, List<LogEntryParameter> arg, ParaName[] paraName, IdentifierType type = IdentifierType.Normal)
        {
            List<LogEntryParameter> tmpList = new List<LogEntryParameter>();

            foreach (ParaName pName in paraName)
            {
                List<LogEntryParameter> tmpParameterList = InterpreteParameter(sendInterval, arg, pName, type);

                if ((tmpParameterList != null) && (tmpParameterList.Count > 0))
                {
                    tmpList.Add(DeepCopy<LogEntryParameter>.Clone(tmpParameterList[0]));
                }
            }

            return tmpList;
        }

        /// <summary>
        /// Short names asked for by service, all requests together; null asks for all.
        /// </summary>
        private readonly Dictionary<string, List<string>> requestedIdentifiers = new Dictionary<string, List<string>>();

        /// <summary>
        /// Tester, Setting and RequestByShortName select the mode 51 services; every other type,
        /// including Field, selects mode 50.
        /// </summary>
        private static IdentifierType ServiceType(IdentifierType identifierType)
        {
            return identifierType == IdentifierType.Tester || identifierType == IdentifierType.Setting || identifierType == IdentifierType.RequestByShortName ? IdentifierType.Tester : IdentifierType.Device;
        }

        /// <summary>
        /// Asks the device which identifiers it offers: operating data (mode 50) or settings (mode 51).
        /// </summary>
        public void GetOfferedIdentifier(IdentifierType identifierType)
        {
            var services = ((WBusJobHandler)mJobHandler).WBUSServiceCollection;
            AddLogEntryToServiceList(ServiceType(identifierType) == IdentifierType.Tester ? services.mode51.OfferedIdentifier() : services.mode50.OfferedIdentifier());
        }

        /// <summary>
        /// Reads the identifier values: operating data (mode 50) or settings (mode 51); with names
        /// only those identifiers are taken from the answer, except for a request by short name,
        /// whose answer is taken whole.
        /// </summary>
        public void GetIdentifier(IdentifierType identifierType, bool cyclic, List<string> names = null)
        {
            var services = ((WBusJobHandler)mJobHandler).WBUSServiceCollection;
            LogEntry logEntry = ServiceType(identifierType) == IdentifierType.Tester ? services.mode51.GetIdentifier() : services.mode50.GetIdentifier();
            if (cyclic)
                logEntry.SendIntervall = ServiceSendIntervall.Cyclic;
            List<string> asked;
            // An earlier request for the same service widens the list: {A} followed by {B} gives
            // {A, B}. If all were asked before (null), it stays null. A call without names stores
            // null, so the service goes back to all.
            if (names != null && requestedIdentifiers.TryGetValue(logEntry.ShortName, out asked))
                names = asked == null ? null : asked.Union(names).ToList(); // the readings already asked for go on
            // For a request by short name, the stored filter is left as it was.
            if (identifierType != IdentifierType.RequestByShortName)
                requestedIdentifiers[logEntry.ShortName] = names;
            AddLogEntryToServiceList(logEntry);
        }

        /// <summary>
        /// The stored values of the given identifiers (an answer's data parameters); an identifier without
        /// ID (as the W-BUS ones) or with no stored value stays as it is.
        /// </summary>
        public static List<LogEntryParameter> GetIdentifierWithValues(List<LogEntryParameter> identifiers)
        {
            var provider = new WBusParameterDataProvider().Instance;
            // Only data parameters pass. A parameter is replaced by the provider's stored one when
            // it has an ID and the provider returns a value for it.
            return identifiers.Where(p => p.ParameterType == ParameterType.DataParameter).Select(p => (p.ID == ParaName.NONE ? null : provider.GetParameter(p.ID)) ?? p).ToList();
        }

        /// <summary>
        /// Marks the identifiers the device offers (the answer's data parameters) with their type and raises IdentifierIdsUpdated.
        /// </summary>
        protected void CheckIdentifierFromSG(LogEntry logEntry, IdentifierType identifierType)
        {
            // This changes the answer itself, so event handlers see only data parameters.
            logEntry.Parameters.RemoveAll(p => p.ParameterType != ParameterType.DataParameter);
            // The short names go to the provider before the type is set on each parameter.
            dataProvider.Instance.SetActiveIdentifier(identifierType, logEntry.Parameters.Select(p => p.ShortName).ToList());
            logEntry.Parameters.ForEach(p => p.IdentifierType = identifierType);
            OnIdentifierIdsUpdated(logEntry);
        }

        /// <summary>
        /// Stores the identifier values of an answer in the data provider as identifiers, each through its
        /// interpretation where one is set, and raises IdentifierUpdated.
        /// </summary>
        protected void CheckIdentifier(LogEntry logEntry)
        {
            List<string> names;
            // With no entry or a null entry, names is null and every data parameter is taken.
            requestedIdentifiers.TryGetValue(logEntry.ServiceShortName, out names);
            var result = new List<LogEntryParameter>();
            foreach (LogEntryParameter para in logEntry.Parameters.Where(p => p.ParameterType == ParameterType.DataParameter && (names == null || names.Contains(p.ShortName))))
            {
                // The interpretation lookup below relies on this ID taken from the provider.
                para.ID = dataProvider.Instance.GetParameterID(para.ShortName);
                para.ParameterType = ParameterType.Identifier;
                Func<List<LogEntryParameter>, IdentifierType, ServiceSendIntervall, List<LogEntryParameter>> interpretation;
                var values = parameterInterpretations != null && parameterInterpretations.TryGetValue(para.ID, out interpretation)
                    ? interpretation(new List<LogEntryParameter> { para }, para.IdentifierType, logEntry.SendIntervall)
                    : new List<LogEntryParameter> { para };
                // What ChangeOrAddParameter returns is kept, so the event carries the provider's
                // entries rather than the answer's own objects.
                values.ForEach(v => result.Add(dataProvider.Instance.ChangeOrAddParameter(v)));
            }
            // Non-data and unrequested parameters are dropped from the answer here.
            logEntry.Parameters.Clear();
            logEntry.Parameters.AddRange(result);
            OnIdentifierUpdated(logEntry);
        }

    	public void OnIdentifierUpdated(LogEntry logEntry) {
			if(IdentifierUpdated != null) {
				IdentifierUpdated.Invoke(this, new LogEntryEventArgs(logEntry));
			}
		}
    	
    	public void OnIdentifierIdsUpdated(LogEntry logEntry) {
			if(IdentifierIdsUpdated != null) {
				IdentifierIdsUpdated.Invoke(this, new LogEntryEventArgs(logEntry));
			}
		}

        /// <summary>
        /// Every service name is accepted.
        /// </summary>
        public override bool IsPlayerCompatible(string service)
        {
            return true;
        }
    }
}
