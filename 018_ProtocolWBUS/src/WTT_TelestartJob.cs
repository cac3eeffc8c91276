/*
 * Drives a Telestart device over W-BUS. Execute requests the W-BUS version, and the version
 * handler then picks the redesign or older layout, creates the sub job and queues several
 * services: hardware/software version, customer and device identification, device date, device
 * number and an EEPROM read. Responses come back through handlers registered in Actions under
 * translated service names. The EEPROM read and write handlers decode the data value into
 * _nibbleHigh and _systemLevel, which SystemLevel and WriteSystemLevel share, and report the
 * result through SystemLevelRead and SystemLevelWrite. Version and serial data are stored as
 * parameters through the data provider.
 */
using System;
using System.Linq.Expressions;
using Business.Entities;
using Business.MultiLanguage;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    public class WTT_TelestartJob : DeviceWBus
    {
        /// <summary>
        /// Set only by the version handler; it chooses the EEPROM address and how the system-level
        /// value is encoded and decoded.
        /// </summary>
        private bool _isRedesign;
        /// <summary>
        /// The upper four bits of the last read or written byte on older devices, kept so that a
        /// write changes only the low four bits.
        /// </summary>
        private int _nibbleHigh;
        /// <summary>
        /// On redesign devices this holds the stored value minus one; on older devices it holds the
        /// low four bits of the stored byte.
        /// </summary>
        private int _systemLevel;

        public WTT_TelestartJob()
            : base()
        {
            DeviceType = DiagnosticDevice.Telestart;
            // Each handler is keyed by the translated service name and receives the LogEntry of
            // that service.
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Versionen_Hardware_Software_lesen), CheckHardSoftwareVersion);
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Seriennummer_Pruefstandskennung_lesen), CheckDevicenumber);
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EEPROM_lesen), CheckEEPROMLesen);
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EEPROM_schreiben), new Action<LogEntry>(CheckEEPROMSchreiben));
        }

        public override void OnInitComplete()
        {
            base.OnInitComplete();
        }

        public DiagnosticDevice DeviceType { get; private set; }

        private UInt16 EEPROMAdress
        {
            // The address depends only on _isRedesign, so it is right only after the version
            // handler has run.
            get { return (UInt16)(_isRedesign ? 0x92 : 0x08); }
        }

        public byte SystemLevel
        {
            // Rebuilds the value as stored: the raw value on redesign devices, otherwise the kept
            // high nibble ORed with the low nibble, e.g. 0x30 | 0x05 gives 0x35.
            get { return _isRedesign ? (byte)_systemLevel : (byte)(_nibbleHigh | _systemLevel); }
        }

        public event EventHandler<IntEventArgs> SystemLevelRead;
        public event EventHandler<IntEventArgs> SystemLevelWrite;
        public event EventHandler<StringEventArgs> CommunicationErrorReceived;

        private void WTT_TelestartJob_WBUSVersionChecked(object sender, IntEventArgs e)
        {
            WBusVersion = e.Value;

            // A reported version of 0 is replaced by 35 and handled as an older device. Versions 1
            // to 30 leave _isRedesign as it is, and 31 or above selects the redesign layout.
            if (WBusVersion == 0)
            {
                WBusVersion = 35;                
                _isRedesign = false;
            }
            else if (WBusVersion >= 31)
            {
                _isRedesign = true;
            }
            // The sub job must exist before the casts below, which throw InvalidCastException if
            // it is not a DeviceWBus31.
            CreateSubWBUSJob();
            AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode51.HardSoftwareVersion());
            ((DeviceWBus31)SubWBusJob).SendCostumerIdentnumber();
            ((DeviceWBus31)SubWBusJob).SendDeviceIdentNumber();
            ((DeviceWBus31)SubWBusJob).SendDeviceDate(false);
            AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode51.Devicenumber());
            // The EEPROM read is queued last, which matches the LastServiceForInit value set in
            // Execute.
            ReadSystemLevel();

        }

        private void SubWBusJob_Feedback(object sender, StringEventArgs e)
        {
            OnFeedback(e.Value);
        }

        private void SubWBusJob_InitComplete(object sender, EventArgs e)
        {
            OnInitComplete();
        }

        public override void Execute()
        {
            // Marks the EEPROM read as the last init service; it is the one ReadSystemLevel queues
            // at the end of the version handler.
            mJobHandler.LastServiceForInit = Translate.GetRes(() => Resource_ODX_Database.SERVICE_EEPROM_lesen);
            // Handlers are attached before the version request is sent so that its response is not
            // missed.
            WBUSVersionChecked += WTT_TelestartJob_WBUSVersionChecked;
            CommunicationErrorReceived += WTT_TelestartJob_CommunicationErrorReceived;
            SendWBusVersion();            
        }

        void WTT_TelestartJob_CommunicationErrorReceived(object sender, StringEventArgs e)
        {
            if(CommunicationErrorReceived != null)
            {
                CommunicationErrorReceived.Invoke(sender, e);
            }
        }

        private void CheckEEPROMSchreiben(LogEntry logEntry)
        {
            // If the data parameter is missing, the response is ignored and no event is raised.
            var paraData = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Daten));
            if (paraData == null)
            {
                return;
            }
            if (_isRedesign)
            {
                // Redesign devices store the level plus one, so a stored 3 becomes level 2.
                _systemLevel = Convert.ToInt32(paraData.Value) - 1;
            }
            else
            {
                // Convert.ToByte throws for values outside 0 to 255 or for non-numeric text.
                _nibbleHigh = Convert.ToByte(paraData.Value) & 0xF0;
                _systemLevel = Convert.ToByte(paraData.Value) & 0x0F;
            }
            // Unlike the read handler, this passes _systemLevel, so older devices report only the
            // low nibble and not the combined byte.
            OnSystemLevelWrite(_systemLevel);
        }

        private void OnSystemLevelWrite(int systemLevel)
        {
            if (SystemLevelWrite != null)
            {
                SystemLevelWrite(this, new IntEventArgs(systemLevel));
            }
        }

        private void CheckEEPROMLesen(LogEntry logEntry)
        {
            var paraData = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Daten));
            if (paraData == null)
            {
                return;
            }

            if (_isRedesign)
            {
                // Decodes the same way as the write handler; e.g. an older-device byte 0x35 gives
                // _nibbleHigh 0x30 and _systemLevel 5.
                _systemLevel = Convert.ToInt32(paraData.Value) - 1;
            }
            else
            {
                _nibbleHigh = Convert.ToByte(paraData.Value) & 0xF0;
                _systemLevel = Convert.ToByte(paraData.Value) & 0x0F;
            }
            // For older devices this raises the rebuilt byte; for redesign devices it raises the
            // decoded level.
            OnSystemLevelRead(SystemLevel);
        }

        private void OnSystemLevelRead(int systemLevel)
        {
            if (SystemLevelRead != null)
            {
                SystemLevelRead(this, new IntEventArgs(systemLevel));
            }
        }
        public void WriteSystemLevel(int systemLevel)
        {
            // Briefly encodes the level into _systemLevel so that SystemLevel yields the byte to
            // write: on a redesign device level 2 writes 3, and on an older device with kept high
            // nibble 0x30, level 7 writes 0x37.
            _systemLevel = _isRedesign ? systemLevel + 1 : systemLevel;
            LogEntry logEntryToAdd = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode33.EEPROMWrite(EEPROMAdress, SystemLevel);
            AddLogEntryToServiceList(logEntryToAdd);
            // Puts the caller's level back so that _systemLevel again holds the decoded form for
            // later reads and writes.
            _systemLevel = systemLevel;
            
        }

        public void ReadSystemLevel()
        {
            // Only queues the read; the result arrives later through CheckEEPROMLesen and
            // SystemLevelRead.
            LogEntry logEntryToAdd = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode32.EEPROMRead(EEPROMAdress);
            AddLogEntryToServiceList(logEntryToAdd);            
        }       

        private void CheckDevicenumber(LogEntry logEntry)
        {
            var paraSerialnumber = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Seriennummer));
            if (paraSerialnumber != null)
            {
                // The serial-number parameter is passed on unchanged; a response without it is
                // ignored.
                dataProvider.Instance.ChangeOrAddParameter(paraSerialnumber);
            }
        }

        private void CheckHardSoftwareVersion(LogEntry logEntry)
        {
            var paraHwWeek = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_HW_Stand_KW));
            var paraHwYear = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_HW_Stand_Jahr));
            var paraSwDay = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_EEPROM_Tag));
            var paraSwWeek = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_EEPROM_KW));
            var paraSwYear = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_EEPROM_Jahr));
            var paraSwMajor = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_EEPROM_Major));
            var paraSwMinor = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_EEPROM_Minor));
            // Each of the three results below is stored only if all of its parts were found; e.g.
            // week 12 and year 15 give the hardware value 12/15 with unit week/year.
            LogEntryParameter logEntryPara = new LogEntryParameter();

            if (paraHwWeek != null && paraHwYear != null)
            {
                logEntryPara.ShortName = paraHwWeek.ShortName;
                logEntryPara.ID = ParaName.C_HW_VERSION;
                logEntryPara.ShortNameValue = string.Format("{0}/{1}", paraHwWeek.Value, paraHwYear.Value);
                logEntryPara.UnitOfMeasurementShortName = string.Format("{0}/{1}", Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Woche), Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Jahr));
                dataProvider.Instance.ChangeOrAddParameter(logEntryPara);
            }

            if (paraSwDay != null && paraSwWeek != null && paraSwYear != null)
            {
                logEntryPara = new LogEntryParameter();
                logEntryPara.ShortName = paraSwDay.ShortName;
                logEntryPara.ID = ParaName.C_SW_VERSION_UNIT;
                logEntryPara.ShortNameValue = string.Format("{0}/{1}/{2}", paraSwDay.Value, paraSwWeek.Value, paraSwYear.Value);
                logEntryPara.UnitOfMeasurementShortName = string.Format("{0}/{1}/{2}", Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Tag), Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Woche), Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Jahr));
                dataProvider.Instance.ChangeOrAddParameter(logEntryPara);
            }

            if (paraSwMajor != null && paraSwMinor != null)
            {
                logEntryPara = new LogEntryParameter();
                logEntryPara.ShortName = paraSwMajor.ShortName;
                logEntryPara.ID = ParaName.C_SW_VERSION;
                // Major 3 and minor 7 give 3.7; no unit is set for this value.
                logEntryPara.ShortNameValue = string.Format("{0}.{1}", paraSwMajor.Value, paraSwMinor.Value);
                dataProvider.Instance.ChangeOrAddParameter(logEntryPara);
            }
        }
    }
}
