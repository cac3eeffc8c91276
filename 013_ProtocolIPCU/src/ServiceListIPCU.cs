/*
 * Builds LogEntry service requests for the unit. Every service and parameter name is held as a
 * resource key and passed through Translate.GetRes when an entry is built. The translated
 * parameter name is then used to look up its parameter ID in the data provider. Callers must
 * assign the key properties before calling a builder, because the constructor sets none of them.
 * Each built entry gets the same send interval.
 */
using System;
using Business;
using Business.Entities;
using Business.MultiLanguage;
namespace Protocol.IPCU
{
    public class ServiceListIPCU
    {
        /// <summary>
        /// Created once per instance and shared by every builder method to resolve parameter IDs
        /// from translated names.
        /// </summary>
        private ParameterDataProvider dataProvider;

        /// <summary>
        /// All string properties below are resource keys, not display text; they remain null until
        /// assigned.
        /// </summary>
        private String _serviceWakeUp;
        public String ServiceWakeUp { get { return _serviceWakeUp; } set { _serviceWakeUp = value; } }
        
        private String _serviceReadSettings;
        public String ServiceReadSettings { get { return _serviceReadSettings; } set { _serviceReadSettings = value; } }

        private String _serviceWriteLinSettings;
        public String ServiceWriteLinSettings { get { return _serviceWriteLinSettings; } set { _serviceWriteLinSettings = value; } }
        
        private String _parFanVoltage;
        public String ParFanVoltage { get { return _parFanVoltage; } set { _parFanVoltage = value; } }

        private String _valueLin;
        public String ValueLin { get { return _valueLin; } set { _valueLin = value; } }

        private String _valuePwmHigh;
        public String ValuePwmHigh { get { return _valuePwmHigh; } set { _valuePwmHigh = value; } }

        private String _valuePwmLow;
        public String ValuePwmLow { get { return _valuePwmLow; } set { _valuePwmLow = value; } }

        private String _serviceWritePWMSettings;
        public String ServiceWritePWMSettings { get { return _serviceWritePWMSettings; } set { _serviceWritePWMSettings = value; } }

        private String _parPwmDutyCycle;
        public String ParPwmDutyCycle { get { return _parPwmDutyCycle; } set { _parPwmDutyCycle = value; } }
        
        private String _parPwmFrequenz;
        public String ParPwmFrequenz { get { return _parPwmFrequenz; } set { _parPwmFrequenz = value; } }

        private String _parPwmMode;
        public String ParPwmMode { get { return _parPwmMode; } set { _parPwmMode = value; } }

        private String _parPwmVoltage;
        public String ParPwmVoltage { get { return _parPwmVoltage; } set { _parPwmVoltage = value; } }

        public ServiceListIPCU()
        {
            dataProvider = new ParameterDataProvider();
        }

        public LogEntry WakeUp()
        {
            LogEntry entry = new LogEntry(Translate.GetRes(ServiceWakeUp));
            // WakeUp, ReadSettings and both write builders all use this same interval.
            entry.SendIntervall = ServiceSendIntervall.Intervall23000;
            return entry;
        }

        public LogEntry ReadSettings()
        {
            LogEntry entry = new LogEntry(Translate.GetRes(ServiceReadSettings));
            entry.SendIntervall = ServiceSendIntervall.Intervall23000;
            return entry;
        }

        public LogEntry WriteLINSettings(float fanVoltage)
        {
            LogEntry entry = new LogEntry(Translate.GetRes(ServiceWriteLinSettings));
            string name = Translate.GetRes(ParFanVoltage);
            // The ID is looked up by the translated name, so the key must translate to the name
            // the provider knows. The value comes from float.ToString in the current culture, so
            // 12.5 may become "12.5" or "12,5".
            entry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(name), name, fanVoltage.ToString()));
            entry.SendIntervall = ServiceSendIntervall.Intervall23000;
            return entry;
        }

        public LogEntry WriteIPCUSettings(int dutyCycle, int frequency, float? voltage, Function operationMode)
        {
            string modevalue;
            // Only LIN and PWM_Heigh are matched explicitly; every other Function value falls
            // through to the PWM-low text.
            if (operationMode == Function.LIN)
            {
                modevalue = Translate.GetRes(ValueLin);
            }
            else if (operationMode == Function.PWM_Heigh)
            {
                modevalue = Translate.GetRes(ValuePwmHigh);
            }
            else
            {
                modevalue = Translate.GetRes(ValuePwmLow);
            }

            LogEntry entry = new LogEntry(Translate.GetRes(ServiceWritePWMSettings));

            // Parameters are added in a fixed order: duty cycle, frequency, mode, then voltage.
            String name = Translate.GetRes(ParPwmDutyCycle);
            entry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(name), name, dutyCycle.ToString()));
            name = Translate.GetRes(ParPwmFrequenz);
            entry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(name), name, frequency.ToString()));
            name = Translate.GetRes(ParPwmMode);
            entry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(name), name, modevalue));
            name = Translate.GetRes(ParPwmVoltage);
            // A missing voltage is sent as the literal "255" and marked as Text below. A present
            // value is formatted with ToString, so a voltage of 12.5 gives "12.5" and keeps the
            // default value type.
            LogEntryParameter par = new LogEntryParameter(dataProvider.Instance.GetParameterID(name), name, !voltage.HasValue ? "255" : voltage.ToString());
            if (!voltage.HasValue) par.ShortNameValueType = LogEntryParameter.ValueType.Text;
            entry.Parameters.Add(par);
            entry.SendIntervall = ServiceSendIntervall.Intervall23000;
            return entry;
        }
    }
}
