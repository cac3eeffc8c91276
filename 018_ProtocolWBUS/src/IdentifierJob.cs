using System;
using System.Collections.Generic;
using Business.Jobs;
using Business.Entities;
using AS.CommLib;
using AS.CommLib.Utils;
using Protocol.Utils;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using AS.CommLib.CanTp;
using AS.CommLib.Hseries;
using Business.MultiLanguage;
using AS.Crypto;
using Business.Entities.PluginManager.Services;

namespace Protocol.WBUS {
    public partial class IdentifierJob : AbstractJob {
    	public event EventHandler<LogEntryEventArgs> IdentifierUpdated;
    	public event EventHandler<LogEntryEventArgs> IdentifierIdsUpdated;
    	public event EventHandler<DeviceStateEventArgs> DeviceStateChanged;
    	
    	private DateTime? timeStart = null;
    	private WBusParameterDataProvider dataProvider;
    	
    	protected Dictionary<ParaName, Func<List<LogEntryParameter>, IdentifierType, ServiceSendIntervall, List<LogEntryParameter>>> parameterInterpretations { get; set; }
    	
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

        public override bool IsPlayerCompatible(string service)
        {
            return true;
        }
    }
}
