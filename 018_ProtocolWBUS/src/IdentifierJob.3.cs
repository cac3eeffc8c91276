using System;
using Business.Entities;
using System.Collections.Generic;
using Business.Jobs;
using Business.MultiLanguage;


namespace Protocol.WBUS
{
    public partial class IdentifierJob : AbstractJob
    {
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
                List<LogEntryParameter> tmpParameterList = InterpreteParameter(sendInterval, valList, paraName, IdentifierType.Normal);

                if ((tmpParameterList != null) && (tmpParameterList.Count > 0))
                {
                    tmpList.AddRange(DeepCopy<IEnumerable<LogEntryParameter>>.Clone(tmpParameterList));
                }
            }

            return tmpList;
        }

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
    }
}
