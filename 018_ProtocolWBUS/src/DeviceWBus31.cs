/*
 * Handles one WBUS control unit by queuing read requests and post-processing their answers. Send
 * methods hand requests built by the job handler's service collection to AddLogEntryToServiceList.
 * The handlers registered in Actions under translated service names take the answering LogEntry,
 * combine or rename its raw parameters, store them through dataProvider and often replace the
 * entry's parameter list with the stored results. Three helper jobs for CO2 calibration, voltage
 * threshold and errors are fetched in the constructor, driven by their own Send methods and
 * stopped in StopJob. The coding answer also registers component tests for components flagged as
 * present.
 */
using System;
using System.Collections.Generic;

using Business.Entities;
using PelteNix.Tools;
using Business.MultiLanguage;
using Protocol.WBUS.Properties;

namespace Protocol.WBUS
{
    public class DeviceWBus31 : DeviceWBus
    {
        /// <summary>
        /// Helper job handles fetched once in the constructor and never reassigned.
        /// SendCO2Calibration, SendVoltageCalibration, SendReadError and StopJob all use them
        /// directly without a null check.
        /// </summary>
        private CO2CalibrationJob co2CalibrationJob;
        private VoltageThresholdJob _voltageThresholdJob;
        private ErrorJobs errorJobs;

	/// <summary>
	/// Re-raised copy of the voltage threshold job's not-supported event, so listeners can
	/// subscribe on the device instead of the job.
	/// </summary>
	public EventHandler<BoolEventArgs> VoltageThresholdNotSupported { get; set; }
        /// <summary>
        /// Forwards the job's original sender and arguments unchanged. Nothing is raised if no
        /// listener is attached.
        /// </summary>
        private void _voltageThresholdJob_VoltageThresholdNotSupported(object sender, BoolEventArgs e)
        {
            if (VoltageThresholdNotSupported != null) VoltageThresholdNotSupported(sender, e);
        }

	/// <summary>
	/// Re-raised copy of the voltage threshold job's supported event, filled by the handler below.
	/// </summary>
	public EventHandler<BoolEventArgs> VoltageThresholdSupported { get; set; }
        private void _voltageThresholdJob_VoltageThresholdSupported(object sender, BoolEventArgs e)
        {
            if (VoltageThresholdSupported != null) VoltageThresholdSupported(sender, e);
        }

        /// <summary>
        /// The jobs must be fetched before the event subscriptions, because the subscriptions
        /// dereference _voltageThresholdJob.
        /// </summary>
        public DeviceWBus31(JobID id)
            : base(id)
        {
            // Each 'as' cast yields null if AddJob returns an object of another type. For the
            // voltage job, the subscription two lines below would then throw a
            // NullReferenceException.
            co2CalibrationJob = TelegramDataProvider.Instance.AddJob(JobID.CO2Kalibrierung) as CO2CalibrationJob;
            _voltageThresholdJob = TelegramDataProvider.Instance.AddJob(JobID.SpannungsschwelleninformationKalibrierung) as VoltageThresholdJob;
            errorJobs = TelegramDataProvider.Instance.AddJob(JobID.Error) as ErrorJobs;
            this._voltageThresholdJob.VoltageThresholdNotSupported += new EventHandler<BoolEventArgs>(_voltageThresholdJob_VoltageThresholdNotSupported);
            this._voltageThresholdJob.VoltageThresholdSupported += new EventHandler<BoolEventArgs>(_voltageThresholdJob_VoltageThresholdSupported);
            // Registers nine answer handlers, each keyed by the resolved name of the service whose
            // answer it processes. Each handler receives the answering LogEntry.
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Steuergeraet_Codierung_lesen), CheckDeviceCodes);
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EolChkSumBereich_auslesen), CheckeEOLChecksumData);
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Steuergeraet_Identnummer_lesen), CheckDeviceIdentnumber);
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Versionen_Hardware_Software_lesen), CheckHardSoftwareVersion);
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EolParametersatz_Identnummer_lesen), CheckEOLIdentnumber);
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Funktionszustand_lesen), CheckDeviceState);
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Kunden_Identnummer_lesen), CheckCostumerIdentnumber);
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Heizgeraet_Herstelldatum_lesen), CheckDeviceDate);
            Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Seriennummer_Pruefstandskennung_lesen), CheckDevicenumber);
        }

        #region Overrides
        /// <summary>
        /// Stops the three helper jobs before the device's own job is stopped in the base class.
        /// </summary>
        public override void StopJob()
        {
            co2CalibrationJob.StopJob();
            _voltageThresholdJob.StopJob();
            errorJobs.StopJob(); 
            base.StopJob();
        }

        public override void Execute()
        {
            base.Execute();
        }

        #endregion

        #region Kundenidentnummer

        /// <summary>
        /// Sendet den Auftrag "Kundenidentnummer" an das Steuergerät.
        /// </summary>
        public void SendCostumerIdentnumber()
        {
            // The 'as' cast gives null when mJobHandler is not a WBusJobHandler, which makes this
            // call throw. The same pattern is used by every Send method that builds a request
            // here.
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode51.CostumerIdentnumber());
        }

        /// <summary>
        /// Sendet den Auftrag "Seriennummer/Prüfstandskennung", auf Wunsch zyklisch.
        /// </summary>
        /// <param name="cyclic"></param>
        public void SendDevicenumber(bool cyclic)
        {
            // The request is built first so that its send interval can be changed before it is
            // queued.
            LogEntry logEntry = (mJobHandler as WBusJobHandler).WBUSServiceCollection.mode51.Devicenumber();
            
            // Only cyclic requests get the SloV interval. Otherwise the interval the service
            // collection gave the entry stays in place.
            if (cyclic)
                logEntry.SendIntervall = ServiceSendIntervall.SloV;

            AddLogEntryToServiceList(logEntry);
        }

        /// <summary>
        /// Sendet den Auftrag "Herstelldatum", auf Wunsch zyklisch.
        /// </summary>
        /// <param name="cyclic"></param>
        public void SendDeviceDate(bool cyclic)
        {
            // Follows the same pattern as SendDevicenumber: the entry is built, optionally marked
            // SloV, then queued.
            LogEntry logEntry = (mJobHandler as WBusJobHandler).WBUSServiceCollection.mode51.DeviceDate();

            if (cyclic)
                logEntry.SendIntervall = ServiceSendIntervall.SloV;

            AddLogEntryToServiceList(logEntry);
        }

        /// <summary>
        /// Sendet den Auftrag "Funktionszustand" an das Steuergerät.
        /// </summary>
        public void SendDeviceState()
        {
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode51.DeviceState());
        }

        /// <summary>
        /// Sendet den Auftrag "EOLIdentNumber" an das Steuergerät.
        /// </summary>
        public void SendEOLIdentnumber()
        {
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode51.EOLIdentNumber());
        }

        /// <summary>
        /// Sendet den Auftrag "Hard-, Software-Version" an das Steuergerät.
        /// </summary>
        public void SendHardSoftwareVersion()
        {
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode51.HardSoftwareVersion());
        }

        /// <summary>
        /// Sendet den Auftrag "Steuergeraet_Identnummer_lesen" an das Steuergerät.
        /// </summary>
        public void SendDeviceIdentNumber()
        {
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode51.DeviceIdentNumber());
        }

        /// <summary>
        /// Sendet den Auftrag "Steuergeraet_Codierung_lesen" an das Steuergerät.
        /// </summary>
        public void SendDeviceCoding()
        {
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode51.DeviceCoding());
        }

        /// <summary>
        /// Sendet den Auftrag "EOLChecksum" an das Steuergerät.
        /// </summary>
        public void SendEOLChecksumData()
        {
            // Unlike the other identification requests, this one comes from mode38 rather than
            // mode51.
            AddLogEntryToServiceList((mJobHandler as WBusJobHandler).WBUSServiceCollection.mode38.EOLChecksum());
        }

        #endregion

        #region ActivateCalibration

        /// <summary>
        /// Liest die Spannungsschwelle aus dem Steuergerät.
        /// </summary>
        public void SendVoltageCalibration()
        {
            // Delegates to the voltage threshold job. Its supported and not-supported results come
            // back through the relayed events.
            _voltageThresholdJob.ReadVoltageThreshold();
        }

        /// <summary>
        /// Sendet den Auftrag "CO2Calibration" an das Steuergerät.
        /// </summary>
        public void SendCO2Calibration()
        {
            co2CalibrationJob.ReadCO2Calibration();
        }

        #endregion

        #region ActivateEnvironmentValues

        /// <summary>
        /// Liest die Fehler aus dem Steuergerät.
        /// </summary>
        public void SendReadError(bool cyclic)
        {
            // Passes the cyclic flag straight to the error job, which decides how repeated reads
            // are done.
            errorJobs.ReadErrors(cyclic);
        }

        #endregion

        #region Private Parameter-Methods

        /// <summary>
        /// Befindet sich die Kundenidentnummer im Logeintrag, wird sie
        /// in die Datenbank geschrieben oder ersetzt.
        /// </summary>
        /// <param name="logEntry"></param>
        private void CheckCostumerIdentnumber(LogEntry logEntry)
        {
            // Matches by short name against the resolved resource text, so an answer without that
            // parameter is ignored.
            LogEntryParameter logPara = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Kundenidentnummer));
            if (logPara == null)
                return;

            // The entry itself is left untouched. Only the stored parameter set changes.
            dataProvider.Instance.ChangeOrAddParameter(logPara);
        }

        private void CheckDeviceDate(LogEntry logEntry)
        {
            // Negative or other answers leave both the entry and the stored parameters as they
            // were.
            if (logEntry.ProtocolType == ProtocolServiceType.ResponseReceivedPositive)
            {
                // All data parameters are joined with "/" into one date-type parameter, and
                // non-data parameters are dropped.
                LogEntryParameter logPara = new LogEntryParameter(ParaName.WbusHeizgeraetHerstelldatum, GetStringWithDeliminator(logEntry.Parameters.FindAll(para => para.ParameterType == ParameterType.DataParameter), "/", false));
                // The unit text lists the three translated units separated by slashes, in the same
                // order as the joined value.
                logPara.UnitOfMeasurementShortName = String.Format("{0}/{1}/{2}"
                    , Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Tag)
                    , Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Monat)
                    , Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Jahr));

                dataProvider.Instance.ChangeOrAddParameter(logPara);
                // The entry ends up holding only the combined parameter, so later consumers see a
                // single value instead of the raw parts.
                logEntry.Parameters.Clear();
                logEntry.Parameters.Add(logPara);
            }
        }

        private void CheckDevicenumber(LogEntry logEntry)
        {
            // Both the serial number and the test bench identifier must be present. If either is
            // missing, the entry is left unchanged.
            LogEntryParameter logPara1 = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Seriennummer));
            LogEntryParameter logPara2 = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Prüfstandskennung));
            // The parameters returned by ChangeOrAddParameter, not the raw ones, are what go back
            // into the cleared entry.
            if (logPara1 != null && logPara2 != null)
            {
                logEntry.Parameters.Clear();
                // The serial number is kept only when its coded value is a byte array. Otherwise
                // the entry ends up with the test bench identifier alone.
                if (logPara1.CodedValue is byte[])
                {
                    logPara1.ID = ParaName.WbusSeriennummer;
                    // The display value is rebuilt as a hex string from the raw bytes, with an
                    // empty separator between bytes.
                    logPara1.ShortNameValue = Coder.ByteArrayToHexString((byte[])logPara1.CodedValue, string.Empty);
                    logEntry.Parameters.Add(dataProvider.Instance.ChangeOrAddParameter(logPara1));
                }
                // The identifier parameter gets its ID set without any check of its coded value's
                // type.
                logPara2.ID = ParaName.WbusPruefstandkennung;
                logEntry.Parameters.Add(dataProvider.Instance.ChangeOrAddParameter(logPara2));
            }
        }

        /// <summary>
        /// Public and virtual, so derived devices can replace how the EOL checksum answer is read.
        /// The entry's parameter list is not modified.
        /// </summary>
        public virtual void CheckeEOLChecksumData(LogEntry logEntry)
        {
            logEntry.Parameters.ForEach(para =>
            {
                // Each parameter is compared with four resource names, and only the first match
                // applies. Unmatched parameters are neither stored nor copied into the EOL
                // configuration.
                if (para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_EEPROMGröße))
                {
                    // Convert.ToByte throws an OverflowException for values above 255 before the
                    // widening to uint. The size therefore fits in one byte here, while the three
                    // addresses below go through Convert.ToUInt32.
                    dataProvider.Instance.DatasetConfigurationEOL.EOLSize = (uint)Convert.ToByte(para.CodedValue);
                    dataProvider.Instance.ChangeOrAddParameter(para);
                }
                else if (para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_ChkSum_Adresse))
                {
                    // Convert.ToUInt32 throws for negative or non-numeric coded values. The
                    // configuration field and the stored parameter are updated only if the
                    // conversion succeeds.
                    dataProvider.Instance.DatasetConfigurationEOL.ChecksumAdress = Convert.ToUInt32(para.CodedValue);
                    dataProvider.Instance.ChangeOrAddParameter(para);
                }
                else if (para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_ChkSumBereich_Endadresse))
                {
                    dataProvider.Instance.DatasetConfigurationEOL.ChecksumEndAddress = Convert.ToUInt32(para.CodedValue);
                    dataProvider.Instance.ChangeOrAddParameter(para);
                }
                else if (para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_ChkSumBereich_Startadresse))
                {
                    dataProvider.Instance.DatasetConfigurationEOL.ChecksumStartAdress = Convert.ToUInt32(para.CodedValue);
                    dataProvider.Instance.ChangeOrAddParameter(para);
                }
            });
        }

        #endregion

        #region Private Component-Test-Methods

        /// <summary>
        /// Prüft die einzelnen Bauteilparameter.
        /// </summary>
        /// <param name="logEntry"></param>
        private void CheckDeviceCodes(LogEntry logEntry)
        {
            // the coding flags are told apart by their IDs, which the answer does not carry
            logEntry.Parameters.ForEach(para => para.ID = dataProvider.Instance.GetParameterID(para.ShortName));
            // Parameters are stored after their IDs are set, so the stored copies carry the
            // looked-up IDs. All of them are stored, including flags that are not present.
            logEntry.Parameters.ForEach(para => dataProvider.Instance.ChangeOrAddParameter(para));
            logEntry.Parameters.ForEach(para =>
            {
                // Only flags whose display value equals the resolved "present" text lead to a
                // component test. All other values skip the switch.
                if (para.ShortNameValue != Translate.GetRes(() => Resource_ODX_Database.VALUE_Vorhanden))
                    return;

                DeviceComponent dc = null;

                // The switch depends on the IDs assigned earlier. An ID with no matching case
                // leaves dc null, and no test is created.
                switch (para.ID)
                {
                    // The burner motor offers two units, speed and percent, and picks its default
                    // from a separately stored parameter.
                    case ParaName.WbusCodeBrennermotor:
                        // Einheit "Prozent" wird genutzt wenn Flag "Drehzahlregelung" nicht gesetzt ist.
                        LogEntryParameter firePara = dataProvider.Instance.GetParameter(ParaName.WbusBrennermotorDrehzahlregelung); 
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Brennermotor));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Drehzahl)));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Prozent)));
                        // With a stored flag value of 1, speed (ListOfUnits[0]) becomes the
                        // default, and any other number selects percent. If the flag is not
                        // stored, no default is set here. int.Parse throws if the coded value's
                        // text is not an integer.
                        if (firePara != null)
                            dc.DefaultUnit = int.Parse(firePara.CodedValue.ToString()) == 1 ? dc.ListOfUnits[0] : dc.ListOfUnits[1];
                        break;

                    case ParaName.WbusCodeDosierpumpe:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Hertz)));
                        break;

                    case ParaName.WbusCodeGlührstift:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Glühstift));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Ohm)));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Prozent)));
                        // The glow pin always defaults to its first unit, ohms. The single-unit
                        // components below set no DefaultUnit.
                        dc.DefaultUnit = dc.ListOfUnits[0];
                        break;

                    case ParaName.WbusCodeUmwaelzpumpe:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Spannung)));
                        break;

                    case ParaName.WbusCodeFahrzeuggeblaese:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Fahrzeuggebläse));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeLedGelb:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_LED_Gelb));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeLedGruen:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_LED_Grün));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeZuendfunkengeber:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Zündfunkengeber));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeKuehlmittelumschaltventil:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Kühlmittelumschaltventil));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeBetriebsanzeige:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Betriebsanzeige));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeFlammanzeige:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Flammanzeige));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeDuesenstockheizung:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Düsenstockheizung));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeLcdDisplayTasten:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_LCD_Display_und_Tasten));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeQuarz:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Quarz));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Temperatur)));
                        break;

                    case ParaName.WbusCodeBrennstoffvorwaermung:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Brennstoffvorwärmung));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeHeizluftgeblaese:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Heizluftgebläse));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Drehzahl)));
                        break;

                    case ParaName.WbusCodeUmwaelzpumpe2:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe_2));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Spannung)));
                        break;

                    case ParaName.WbusCodeIOPinEins:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_IO_Pin_1));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeIOPinZwei:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_IO_Pin_2));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeIOPinDrei:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_IO_Pin_3));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeIOPinVier:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_IO_Pin_4));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeIOPinFuenf:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_IO_Pin_5));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeIOPinSechs:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_IO_Pin_6));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeIOPinSieben:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_IO_Pin_7));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;

                    case ParaName.WbusCodeIOPinAcht:
                        dc = new DeviceComponent(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_IO_Pin_8));
                        dc.AddUnit(new Unit(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Digital)));
                        break;
                    default:
                        break;
                }

                // SetFirstPhysicalDefaultValue runs before the component is handed to
                // AddComponentTest, so the test is registered already initialised.
                if (dc != null)
                {
                    dc.SetFirstPhysicalDefaultValue();
                    dataProvider.Instance.AddComponentTest(dc);
                }
            });
        }

        /// <summary>
        /// Legt einen Bauteiltest mit einer Einheit an.
        /// </summary>
        /// <param name="componentName"></param>
        /// <param name="unit"></param>
        private void CreateComponentTest(string componentName, string unit)
        {
            // Passes an empty second unit, which the three-argument overload treats as having no
            // second unit.
            CreateComponentTest(componentName, unit, string.Empty);
        }

        /// <summary>
        /// Builds the same kind of component test as the coding handler, but from plain name and
        /// unit strings. A null or empty unit2 adds only one unit.
        /// </summary>
        private void CreateComponentTest(string componentName, string unit, string unit2)
        {
            DeviceComponent dc = new DeviceComponent(componentName);
            dc.AddUnit(new Unit(unit));
            if (!string.IsNullOrEmpty(unit2))
                dc.AddUnit(new Unit(unit2));

            dc.SetFirstPhysicalDefaultValue();
            dataProvider.Instance.AddComponentTest(dc);
        }

        #endregion

        #region Private Extended Identification-Methods

        /// <summary>
        /// Legt den WBUS-Parameter WbusSteuergeraeteIdentnummer an bzw. 
        /// ersetzt die alten durch die neuen in der Datenbank.
        /// </summary>
        /// <param name="logEntry"></param>
        private void CheckDeviceIdentnumber(LogEntry logEntry)
        {
            // Runs for every answer, with no check of the response type. All data parameters are
            // concatenated with no separator into one identification number.
            LogEntryParameter logPara = new LogEntryParameter(ParaName.WbusSteuergeraeteIdentnummer, GetStringWithDeliminator(logEntry.Parameters.FindAll(para => para.ParameterType == ParameterType.DataParameter), "", false));

            // The raw parts are discarded, and the entry keeps only the stored combined parameter.
            logEntry.Parameters.Clear();
            logEntry.Parameters.Add(dataProvider.Instance.ChangeOrAddParameter(logPara));
        }

        /// <summary>
        /// Three pairs of raw values (hardware week/year, software week/year and software
        /// major/minor) are each merged into one parameter when both halves are present.
        /// </summary>
        protected virtual void CheckHardSoftwareVersion(LogEntry logEntry)
        {
            List<LogEntryParameter> cumulatedParameters = new List<LogEntryParameter>();

            LogEntryParameter logPara = null;
            LogEntryParameter logPara1 = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_HW_Stand_KW));
            LogEntryParameter logPara2 = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_HW_Stand_Jahr));
            // A pair with a missing half is skipped entirely rather than stored half-filled.
            if (logPara1 != null && logPara2 != null)
            {
                // The week and year values are joined as week/year, with a unit text built in the
                // same order.
                logPara = new LogEntryParameter(ParaName.WbusHWStandDaten, GetStringWithDeliminator(new List<LogEntryParameter>() { logPara1, logPara2 }, "/", false));
                logPara.UnitOfMeasurementShortName = String.Format("{0}/{1}"
                    , Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Woche)
                    , Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Jahr));

                cumulatedParameters.Add(dataProvider.Instance.ChangeOrAddParameter(logPara));
            }

            // logPara1 and logPara2 are reused for the next pair. The first pair's result is
            // already stored in cumulatedParameters.
            logPara1 = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_KW));
            logPara2 = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_Jahr));
            if (logPara1 != null && logPara2 != null)
            {
                logPara = new LogEntryParameter(ParaName.WbusSWStandDaten, GetStringWithDeliminator(new List<LogEntryParameter>() { logPara1, logPara2 }, "/", false));
                logPara.UnitOfMeasurementShortName = String.Format("{0}/{1}"
                    , Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Woche)
                    , Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Jahr));

                cumulatedParameters.Add(dataProvider.Instance.ChangeOrAddParameter(logPara));
            }

            // The version is joined with "." and has no unit text.
            logPara1 = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Version_Major));
            logPara2 = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Version_Minor));
            if (logPara1 != null && logPara2 != null)
            {
                logPara = new LogEntryParameter(ParaName.WbusSoftwareversionMajorMinor, GetStringWithDeliminator(new List<LogEntryParameter>() { logPara1, logPara2 }, ".", false));
                cumulatedParameters.Add(dataProvider.Instance.ChangeOrAddParameter(logPara));
            }

            // The entry is replaced by only the merged parameters. If no pair was complete, the
            // entry ends up empty.
            logEntry.Parameters.Clear();
            logEntry.Parameters.AddRange(cumulatedParameters);
        }

        #endregion

        #region Extended Identification-Step 4

        /// <summary>
        /// Legt die WBUS-Steuergeräte-Parameter für Extended Identification an.
        /// </summary>
        /// <param name="logEntry"></param>
        private void CheckEOLIdentnumber(LogEntry logEntry)
        {
            // All three EOL parts must be present before anything is stored. Otherwise the entry
            // stays unchanged.
            LogEntryParameter logPara1 = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_EOL_Identnummer));
            LogEntryParameter logPara2 = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_EOL_Index1));
            LogEntryParameter logPara3 = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_EOL_Index2));
            // The three lookups only act as a presence check; the combined value is built from
            // other data below.
            if (logPara1 != null && logPara2 != null && logPara3 != null)
            {
                // The value joins every data parameter of the answer, not just the three found
                // above, with no separator.
                LogEntryParameter logPara = new LogEntryParameter(ParaName.WbusEOLIdentnummer, GetStringWithDeliminator(logEntry.Parameters.FindAll(para => para.ParameterType == ParameterType.DataParameter), string.Empty, false));
                logEntry.Parameters.Clear();
                logEntry.Parameters.Add(dataProvider.Instance.ChangeOrAddParameter(logPara));
            }
        }

        #endregion

        #region Environment values-Step 5

        /// <summary>
        /// Übernimmt die Zustandsnummer aus dem Funktionszustand in die Datenbank.
        /// </summary>
        /// <param name="logEntry"></param>
        private void CheckDeviceState(LogEntry logEntry)
        {
            // Parameters named with the literal "Reserviert" are passed to RemoveUnusedParameter
            // before the state number is looked up.
            RemoveUnusedParameter(logEntry, "Reserviert");

            // Only state number 1 is stored. The remaining parameters stay in the entry but are
            // not written to the database.
            LogEntryParameter param1 = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_Zustandsnummer1));

            if (param1 != null)
                dataProvider.Instance.ChangeOrAddParameter(param1);
        }

        #endregion
    }
}
