/*
 * Builds WBUS service requests as LogEntry objects and runs a per-service action on finished
 * entries. ServiceListWBUS creates one instance of each nested mode class, and callers reach a
 * service through the matching property, such as mode56.ReadErrors(). Each factory method names
 * its entry with a translated service resource. It adds parameters whose IDs come from
 * GetParameterID on the translated parameter name, writes values as decimal or as upper-case hex
 * with an h suffix, and sets SendIntervall. FormatParameterList later refreshes WBUS parameter IDs
 * and calls the action registered under the entry's ServiceShortName. The mode objects share no
 * state, and each gets its own provider from BaseMode.
 */
namespace Protocol.WBUS
{
    using Business.Entities;
    using Business.Jobs;
    using Business.MultiLanguage;
    using PelteNix;
    using Tools = PelteNix.Tools;
    using Protocol.WBUS.Properties;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Class of WBUS servicelist.
    /// </summary>
    public class ServiceListWBUS : IServiceCollection
    {
        /// <summary>
        /// Mode 48
        /// </summary>
        public ServiceListWBUS.Mode48 mode48 { get; private set; }

        /// <summary>
        /// Mode 50
        /// </summary>
        public ServiceListWBUS.Mode50 mode50 { get; private set; }

        /// <summary>
        /// Mode 53
        /// </summary>
        public ServiceListWBUS.Mode53 mode53 { get; private set; }

        /// <summary>
        /// Mode 51
        /// </summary>
        public ServiceListWBUS.Mode51 mode51 { get; private set; }

        /// <summary>
        /// Mode 54
        /// </summary>
        public ServiceListWBUS.Mode54 mode54 { get; private set; }

        /// <summary>
        /// Mode 56
        /// </summary>
        public ServiceListWBUS.Mode56 mode56 { get; private set; }

        /// <summary>
        /// Mode 57
        /// </summary>
        public ServiceListWBUS.Mode57 mode57 { get; private set; }

        /// <summary>
        /// Mode 49
        /// </summary>
        public ServiceListWBUS.Mode49 mode49 { get; private set; }

        /// <summary>
        /// servicemode 10
        /// </summary>
        public Mode10 mode10 { get; private set; }

        /// <summary>
        /// servicemode 20
        /// </summary>
        public Mode20 mode20 { get; private set; }

        /// <summary>
        /// servicemode 21
        /// </summary>
        public Mode21 mode21 { get; private set; }

        /// <summary>
        /// servicemode 22
        /// </summary>
        public Mode22 mode22 { get; private set; }

        /// <summary>
        /// servicemode 23
        /// </summary>
        public Mode23 mode23 { get; private set; }

        /// <summary>
        /// servicemode 24
        /// </summary>
        public Mode24 mode24 { get; private set; }

        /// <summary>
        /// servicemode 25
        /// </summary>
        public Mode25 mode25 { get; private set; }

        /// <summary>
        /// servicemode 26
        /// </summary>
        public Mode26 mode26 { get; private set; }

        /// <summary>
        /// servicemode 27
        /// </summary>
        public Mode27 mode27 { get; private set; }

        /// <summary>
        /// servicemode 28
        /// </summary>
        public Mode28 mode28 { get; private set; }

        /// <summary>
        /// servicemode 29
        /// </summary>
        public Mode29 mode29 { get; private set; }

        /// <summary>
        /// servicemode 2A
        /// </summary>
        public Mode2A mode2A { get; private set; }

        /// <summary>
        /// servicemode 32
        /// </summary>
        public Mode32 mode32 { get; private set; }

        /// <summary>
        /// servicemode 33
        /// </summary>
        public Mode33 mode33 { get; private set; }

        /// <summary>
        /// servicemode 34
        /// </summary>
        public Mode34 mode34 { get; private set; }

        /// <summary>
        /// servicemode 38
        /// </summary>
        public Mode38 mode38 { get; private set; }

        /// <summary>
        /// servicemode 42
        /// </summary>
        public Mode42 mode42 { get; private set; }

        /// <summary>
        /// servicemode 43
        /// </summary>
        public Mode43 mode43 { get; private set; }

        /// <summary>
        /// servicemode 44
        /// </summary>
        public Mode44 mode44 { get; private set; }

        /// <summary>
        /// servicemode 45
        /// </summary>
        public Mode45 mode45 { get; private set; }

        /// <summary>
        /// servicemode 46
        /// </summary>
        public Mode46 mode46 { get; private set; }

        /// <summary>
        /// servicemode 47
        /// </summary>
        public Mode47 mode47 { get; private set; }

        /// <summary>
        /// Dictionary for Modes
        /// </summary>
        private Dictionary<string, Action<LogEntry>> Actions;

        /// <summary>
        /// Dataprovider
        /// </summary>
        private WBusParameterDataProvider dataProvider;

        /// <summary>
        /// Creates the outer provider and one instance of each of the 30 nested mode classes, so
        /// every mode property is non-null after construction. No mode reads another mode or the
        /// outer dataProvider, because BaseMode builds each mode's own provider. The creation
        /// order, such as mode44 before mode42 or mode50 before mode53 and mode51, therefore has no
        /// effect. Actions is not assigned by this constructor.
        /// </summary>
        public ServiceListWBUS()
        {
            // Only FormatParameterList uses this provider. Inside the nested modes, the name
            // dataProvider resolves to the inherited BaseMode property, not to this field.
            this.dataProvider = new WBusParameterDataProvider();
            this.mode10 = new Mode10();
            this.mode20 = new Mode20();
            this.mode21 = new Mode21();
            this.mode22 = new Mode22();
            this.mode23 = new Mode23();
            this.mode24 = new Mode24();
            this.mode25 = new Mode25();
            this.mode26 = new Mode26();
            this.mode27 = new Mode27();
            this.mode28 = new Mode28();
            this.mode29 = new Mode29();
            this.mode2A = new Mode2A();
            this.mode32 = new Mode32();
            this.mode33 = new Mode33();
            this.mode34 = new Mode34();
            this.mode38 = new Mode38();
            this.mode44 = new Mode44();
            this.mode42 = new Mode42();
            this.mode43 = new Mode43();
            this.mode45 = new Mode45();
            this.mode46 = new Mode46();
            this.mode47 = new Mode47();
            this.mode48 = new Mode48();
            this.mode50 = new Mode50();
            this.mode53 = new Mode53();
            this.mode51 = new Mode51();
            this.mode54 = new Mode54();
            this.mode56 = new Mode56();
            this.mode57 = new Mode57();
            this.mode49 = new Mode49();
        }

        /// <summary>
        /// Format the Parameterlist in the logentry
        /// </summary>
        /// <param name="logEntry">the logentry</param>
        public void FormatParameterList(LogEntry logEntry)
        {
            // With no action table the method returns at once and leaves the entry untouched, so
            // the WBUS ID refresh below is skipped as well.
            if (Actions != null)
            {
                // IDs are recomputed only for entries tagged ProtocolServiceType.WBUS. Entries of
                // any other protocol keep the IDs they carry, but they still go on to the action
                // lookup.
                if (logEntry.ProtocolType == ProtocolServiceType.WBUS)
                {
                    // Each parameter's ID is looked up again from its ShortName, the same lookup
                    // the factories use when they build parameters, so the ID matches the name the
                    // parameter holds now. An empty Parameters list leaves nothing to do.
                    logEntry.Parameters.ForEach(p =>
                    {
                        // The result of GetParameterID is written back as it is, so whatever that
                        // lookup returns for an unknown name ends up in p.ID.
                        p.ID = dataProvider.Instance.GetParameterID(p.ShortName);
                    });
                }
                // Declared before the call because TryGetValue fills it through an out parameter.
                // It is only used when the lookup succeeds.
                Action<LogEntry> action;
                // TryGetValue avoids a KeyNotFoundException, so a service with no registered
                // action passes through with only the ID refresh applied. A null ServiceShortName
                // makes the Dictionary throw ArgumentNullException.
                if (Actions.TryGetValue(logEntry.ServiceShortName, out action))
                {
                    // The action receives the same LogEntry instance and can change it in place.
                    // Nothing is returned to the caller.
                    action(logEntry);
                }
            }
        }

        #region Modes

        /// <summary>
        /// Holds one parameterless service. Like most services here, it uses the Medium send
        /// interval.
        /// </summary>
        public class Mode10 : BaseMode
        {
            /// <summary>
            /// Builds the SERVICE_AUS entry with an empty parameter list. The interval is set in
            /// the object initializer, right after construction.
            /// </summary>
            public LogEntry Off()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_AUS))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }
        }

        public class Mode20 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_EIN_nichtDominant with one PAR_Einschaltdauer parameter in plain
            /// decimal; for example, onTime 30 gives "30". No value type is set here, whereas
            /// Mode21, Mode23 and Mode24 tag the same parameter as Decimal.
            /// </summary>
            public LogEntry OnNonDominant(byte onTime)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_nichtDominant)) { SendIntervall = ServiceSendIntervall.Medium };

                // The translated name is both the parameter's ShortName and the key for its ID
                // lookup. Both therefore come from the same resource string, which keeps the ID
                // consistent with the refresh in FormatParameterList.
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Einschaltdauer);
                // {0:d} on a byte gives unpadded decimal digits: 0 gives "0" and 255 gives "255".
                // The byte type caps the duration at 255.
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", onTime)));
                return logEntry;
            }
        }

        public class Mode21 : BaseMode
        {
            /// <summary>
            /// Same shape as Mode20.OnNonDominant, but for SERVICE_EIN_Standheizen, and the
            /// duration parameter is tagged ValueType.Decimal.
            /// </summary>
            public LogEntry OnPreheat(byte onTime)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Standheizen)) { SendIntervall = ServiceSendIntervall.Medium };

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Einschaltdauer);
                // The object initializer sets ShortNameValueType on the new parameter before it is
                // added to the list, so the stored parameter already carries the type.
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", onTime))
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Decimal
                });
                return logEntry;
            }
        }

        public class Mode22 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_EIN_Lueften with one decimal PAR_Einschaltdauer parameter and no
            /// value type, matching Mode20 rather than Mode21.
            /// </summary>
            public LogEntry OnCool(byte onTime)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Lueften)) { SendIntervall = ServiceSendIntervall.Medium };

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Einschaltdauer);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", onTime)));
                return logEntry;
            }
        }

        public class Mode23 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_EIN_Zuheizen; the duration is decimal text tagged ValueType.Decimal,
            /// as in Mode21 and Mode24. For example, onTime 45 gives "45".
            /// </summary>
            public LogEntry OnSupheat(byte onTime)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Zuheizen)) { SendIntervall = ServiceSendIntervall.Medium };

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Einschaltdauer);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", onTime))
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Decimal
                });
                return logEntry;
            }
        }

        public class Mode24 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_EIN_Umwaelzpumpe with one duration parameter tagged
            /// ValueType.Decimal; onTime 10 is stored as "10".
            /// </summary>
            public LogEntry OnUPFA(byte onTime)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Umwaelzpumpe)) { SendIntervall = ServiceSendIntervall.Medium };

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Einschaltdauer);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", onTime))
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Decimal
                });
                return logEntry;
            }
        }

        public class Mode25 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_Boostbetrieb with a PAR_Schalter parameter. Its value is the
            /// translated VALUE_ein text for true or the VALUE_aus text for false, lower-cased in
            /// both cases.
            /// </summary>
            public LogEntry OnBoost(bool status)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Boostbetrieb)) { SendIntervall = ServiceSendIntervall.Medium };

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Schalter);
                // ToLower() without arguments follows the current culture's casing rules, so the
                // same resource text can lower-case differently under different thread cultures.
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, (status) ? (Translate.GetRes(() => Resource_ODX_Database.VALUE_ein).ToLower()) : (Translate.GetRes(() => Resource_ODX_Database.VALUE_aus).ToLower())));
                return logEntry;
            }
        }

        public class Mode26 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_Sparbetrieb with the same lower-cased ein/aus switch text as Mode25.
            /// It builds the parameter in a local first and tags it ValueType.Decimal before adding
            /// it.
            /// </summary>
            public LogEntry OnSave(bool status)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Sparbetrieb)) { SendIntervall = ServiceSendIntervall.Medium };

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Schalter);
                LogEntryParameter lp = new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, (status) ? (Translate.GetRes(() => Resource_ODX_Database.VALUE_ein).ToLower()) : (Translate.GetRes(() => Resource_ODX_Database.VALUE_aus).ToLower()))
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Decimal
                };
                logEntry.Parameters.Add(lp);
                return logEntry;
            }
        }

        public class Mode27 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_EIN_Temperatur with two parameters in a fixed order:
            /// PAR_Einschaltdauer from onTime, then PAR_SollwertTemperatur from temp, both decimal
            /// with no value type. For example, (20, 60) gives "20" and then "60".
            /// </summary>
            public LogEntry OnTempuratureSet(byte onTime, byte temp)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Temperatur)) { SendIntervall = ServiceSendIntervall.Medium };

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Einschaltdauer);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", onTime)));
                // Reassigning sP does not affect the parameter already added, which keeps the
                // string reference it was given. Strings are immutable, so the first parameter's
                // name stays as it was.
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_SollwertTemperatur);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", temp)));
                return logEntry;
            }
        }

        public class Mode28 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_EIN_Kaltstart with no parameters, so no ID lookup happens.
            /// </summary>
            public LogEntry OnStartCold()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_Kaltstart)) { SendIntervall = ServiceSendIntervall.Medium };
            }
        }

        public class Mode29 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_EIN_EMV with one decimal PAR_Einschaltdauer parameter and no value
            /// type, the same layout as Mode20 and Mode22.
            /// </summary>
            public LogEntry OnEMV(byte onTime)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_EMV)) { SendIntervall = ServiceSendIntervall.Medium };

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Einschaltdauer);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", onTime)));
                return logEntry;
            }
        }

        public class Mode2A : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_EIN_TemperaturUndMode with three parameters in the order mode,
            /// duration, temperature. Each is decimal text tagged ValueType.Single; for (1, 30, 70)
            /// the values are "1", "30" and "70". The mode byte is written as its number and is not
            /// mapped to any name.
            /// </summary>
            public LogEntry OnTemperaturAndMode(byte mode, byte duration, byte temperature)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EIN_TemperaturUndMode)) { SendIntervall = ServiceSendIntervall.Medium };

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Einschaltmode);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", mode))
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Single
                });
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Einschaltdauer);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", duration))
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Single
                });
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_SollwertTemperatur);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", temperature))
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Single
                });
                return logEntry;
            }
        }

        public class Mode32 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_EEPROM_lesen with the 16-bit address as four upper-case hex digits
            /// plus h. For example, 0x01A2 gives "01A2h" and 0xFFFF gives "FFFFh".
            /// </summary>
            public LogEntry EEPROMRead(ushort eepromAdress)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EEPROM_lesen));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Adresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X4}h", eepromAdress)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }
        }

        public class Mode33 : BaseMode
        {
            /// <summary>
            /// Adds the address as X4 (0x0010 gives "0010h") and then the data byte as X2 (7 gives
            /// "07h"), in that order. Both values are in hex, unlike the decimal durations of the
            /// switch-on modes.
            /// </summary>
            public LogEntry EEPROMWrite(ushort eepromAdress, byte value)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EEPROM_schreiben));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Adresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X4}h", eepromAdress)));

                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Daten);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", value)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }
        }

        /// <summary>
        /// Groups the SERVICE_BTFM_* services. Every factory here except StartBlockMode sets
        /// NoHeader to true, and StartBlockMode leaves NoHeader untouched. Addresses and bank
        /// numbers are byte-wide X2 hex, except the flash start address of ReadFLASH and
        /// WriteFLASH, which is a ushort written as X4.
        /// </summary>
        public class Mode34 : BaseMode
        {
            /// <summary>
            /// Adds the baud rate as the integer value of the Baudrate enum member, then the bank
            /// number as X2 hex; for example, bank 3 gives "03h".
            /// </summary>
            public LogEntry StartBlockMode(Baudrate baudrate, byte banknummer)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_einleiten));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Baudrate);
                // Casting to int writes the enum's numeric value, not its member name, so the text
                // depends on the values declared in Baudrate. An undeclared value cast to Baudrate
                // is written the same way.
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, ((int)baudrate).ToString()));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Speicherbank);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", banknummer)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Builds SERVICE_BTFM_Speicherbankwechsel with the target bank as X2 hex; bank 0x0A
            /// gives "0Ah".
            /// </summary>
            public LogEntry SwitchBank(byte bank)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_Speicherbankwechsel));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Speicherbank);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", bank)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                logEntry.NoHeader = true;
                return logEntry;
            }

            /// <summary>
            /// The address is a byte here, so it gets two hex digits, for example 0x7F gives "7Fh".
            /// Mode32 uses a four-digit address instead.
            /// </summary>
            public LogEntry ReadEOL(byte adress)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_EEPROM_lesen));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Adresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", adress)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                logEntry.NoHeader = true;
                return logEntry;
            }

            /// <summary>
            /// Adds PAR_Adresse and then PAR_Daten, both X2 hex; (0x10, 0xFF) gives "10h" and
            /// "FFh".
            /// </summary>
            public LogEntry WriteEOL(byte adress, byte data)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_EEPROM_schreiben));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Adresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", adress)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Daten);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", data)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                logEntry.NoHeader = true;
                return logEntry;
            }

            /// <summary>
            /// Uses PAR_Startadresse rather than PAR_Adresse, with a 16-bit address in four hex
            /// digits; for example, 0x8000 gives "8000h".
            /// </summary>
            public LogEntry ReadFLASH(ushort adress)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_BlockRead));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Startadresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X4}h", adress)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                logEntry.NoHeader = true;
                return logEntry;
            }

            /// <summary>
            /// Adds the X4 start address and then the whole data array as one PAR_Daten value,
            /// built by Tools.Coder.ByteArrayToHexString with a single-space separator argument.
            /// The array length is not checked and is not added as a separate parameter.
            /// </summary>
            public LogEntry WriteFLASH(ushort adress, byte[] data)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_BlockWrite));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Startadresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X4}h", adress)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Daten);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, Tools.Coder.ByteArrayToHexString(data, " ")));
                logEntry.NoHeader = true;
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Both bank bounds are bytes written as X2 hex, start first. The method does not
            /// compare them, so a start above the end is passed on as given.
            /// </summary>
            public LogEntry BlankCheck(byte startadress, byte endadress)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_BlankCheck));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_SpeicherbankStart);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", startadress)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_SpeicherbankEnde);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", endadress)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                logEntry.NoHeader = true;
                return logEntry;
            }

            /// <summary>
            /// Ends the block-transfer sequence with no parameters and sets NoHeader, like the
            /// other services in this group.
            /// </summary>
            public LogEntry EndBlockMode()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_beenden))
                {
                    SendIntervall = ServiceSendIntervall.Medium,
                    NoHeader = true
                };
            }

            /// <summary>
            /// Erases by bank number written as X2. Mode48.FlashErase instead takes a 32-bit start
            /// and end address.
            /// </summary>
            public LogEntry FlashErase(byte banknummer)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_FlashErase));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Speicherbank);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", banknummer)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                logEntry.NoHeader = true;
                return logEntry;
            }

            /// <summary>
            /// Adds the idCode bytes as one PAR_IdCode value built by ByteArrayToHexString with a
            /// space separator argument. The length is not checked here.
            /// </summary>
            public LogEntry IDCheck(byte[] idCode)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_BTFM_IdCheck));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_IdCode);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, Tools.Coder.ByteArrayToHexString(idCode, " ")));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                logEntry.NoHeader = true;
                return logEntry;
            }      

        }

        public class Mode38 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_EolChkSumBereich_auslesen with no parameters and the Medium interval.
            /// </summary>
            public LogEntry EOLChecksum()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EolChkSumBereich_auslesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }
        }

        /// <summary>
        /// Collects calibration, reset, test-run and routine services. The parameterless ones only
        /// set the service name and the Medium interval.
        /// </summary>
        public class Mode42 : BaseMode
        {
            /// <summary>
            /// Writes the value in plain decimal through ushort.ToString(), so 1200 gives "1200",
            /// and tags it ValueType.Single.
            /// </summary>
            public LogEntry GlowplugCalibration(ushort glowPlugValue)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Gluehstift_einmessen));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Glühstiftwiderstand);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, glowPlugValue.ToString())
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Single
                });
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Builds SERVICE_Reset with no parameters.
            /// </summary>
            public LogEntry Reset()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Reset))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// Always adds PAR_RefreshInformation with the fixed text "00h", then PAR_Befülldauer,
            /// so the entry carries exactly two parameters in that order. For example, timeValue 60
            /// gives "00h" and "60".
            /// </summary>
            public LogEntry FillPipe(byte timeValue)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Leitungsbefuellung));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_RefreshInformation);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, "00h"));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Befülldauer);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", timeValue)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Builds SERVICE_AussprungInFlashloader with no parameters. Unlike the Mode34
            /// services, it leaves NoHeader untouched.
            /// </summary>
            public LogEntry JumpToFlashloader()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_AussprungInFlashloader))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// Builds SERVICE_MasterSlaveSystem_zuruecksetzen with no parameters.
            /// </summary>
            public LogEntry MasterSlaveReset()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MasterSlaveSystem_zuruecksetzen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// Builds SERVICE_GluehstiftAustausch with no parameters. It is separate from
            /// GlowplugCalibration, which carries a value.
            /// </summary>
            public LogEntry GlowplugRefresh()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_GluehstiftAustausch))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// Formats the voltage with the invariant culture, so the decimal separator is always a
            /// dot; 12.5 gives "12.5" whatever the thread culture is.
            /// </summary>
            public LogEntry VoltageCalibration(double voltageValue)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Spannung_einmessen));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Spannung);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, voltageValue.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// The int is written with the invariant culture, so a negative value gets a plain
            /// leading minus, for example -1 gives "-1". It uses the same PAR_RefreshInformation
            /// name that FillPipe fills with "00h".
            /// </summary>
            public LogEntry HeaterTestRun(int refreshInformation)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Heizgeraet_Testlauf));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_RefreshInformation);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, refreshInformation.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Builds SERVICE_Routinen_Identifier_anfordern with the routine id as X2 hex tagged
            /// ValueType.Single; id 5 gives "05h".
            /// </summary>
            public LogEntry ReadRoutineIdentifier(byte id, ServiceSendIntervall intervall = ServiceSendIntervall.Medium)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Routinen_Identifier_anfordern));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_RoutineID);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", id))
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Single
                });
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Adds the timeout first and the routine id second, both X2 hex tagged
            /// ValueType.Single; (0x14, 0x02) gives "14h" and then "02h".
            /// </summary>
            public LogEntry StartRoutineByID(byte timeout, byte id, ServiceSendIntervall intervall = ServiceSendIntervall.Medium)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Routine_ueber_ID_starten));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_AufrechterhaltenTimeout);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", timeout))
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Single
                });
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_RoutineID);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", id))
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Single
                });
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Adds each caller-supplied parameter in list order and uses the intervall argument as
            /// the send interval. No ID lookup happens here, so each item keeps its ID until a
            /// WBUS-tagged entry passes through FormatParameterList with an action table set. An
            /// empty list gives an entry with no parameters, and a null list throws
            /// NullReferenceException in the foreach.
            /// </summary>
            public LogEntry ReadRoutineResults(List<LogEntryParameter> ids, ServiceSendIntervall intervall = ServiceSendIntervall.Medium)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Routine_Ergebnis_lesen))
                {
                    SendIntervall = intervall
                };
                foreach (var item in ids)
                {
                    logEntry.Parameters.Add(item);
                }

                return logEntry;
            }
        }

        public class Mode43 : BaseMode
        {
            /// <summary>
            /// PAR_Befehl gets the translated VALUE_Aufrechterhalten text for true and
            /// VALUE_Abbrechen for false. Unlike the ein/aus switches in Mode25 and Mode26, it is
            /// not lower-cased.
            /// </summary>
            public LogEntry RoutineHoldOn(bool holdOn)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Routine_aufrechterhalten));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Befehl);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, (holdOn) ? (Translate.GetRes(() => Resource_ODX_Database.VALUE_Aufrechterhalten)) : (Translate.GetRes(() => Resource_ODX_Database.VALUE_Abbrechen))));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }
        }

        public class Mode44 : BaseMode
        {
            /// <summary>
            /// Adds the command byte as X2 hex (0x21 gives "21h"), then the same hold-or-abort text
            /// as Mode43, chosen by order. The interval is set in the initializer before the
            /// parameters are added.
            /// </summary>
            public LogEntry RefreshCommand(byte onCommand, bool order)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Kommando_aufrechterhalten))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_ModeKommando);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", onCommand)));

                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Befehl);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, (order) ? (Translate.GetRes(() => Resource_ODX_Database.VALUE_Aufrechterhalten)) : (Translate.GetRes(() => Resource_ODX_Database.VALUE_Abbrechen))));
                return logEntry;
            }
        }

        /// <summary>
        /// Component-test services. The named tests share AddValueToComponentTest for the time and
        /// set-point pair, while ComponentTest builds its own four-parameter list with a hex
        /// set-point and a unit.
        /// </summary>
        public class Mode45 : BaseMode
        {
            /// <summary>
            /// The factor goes through ushort.ToString(), so 3000 stays "3000" in decimal.
            /// ComponentTest instead writes its factor in hex.
            /// </summary>
            public LogEntry ComponentTest_BM_RPM(byte time, ushort factor)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Komponententest_Brennermotor_Drehzahl));
                AddValueToComponentTest(ref logEntry, time, factor.ToString());
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// double.ToString() without a culture follows the current thread culture, so 12.5 can
            /// become "12,5" in a culture that uses a comma. Mode42.VoltageCalibration uses the
            /// invariant culture instead.
            /// </summary>
            public LogEntry ComponentTest_BM_Percent(byte time, double factor)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Komponententest_Brennermotor_Prozent));
                AddValueToComponentTest(ref logEntry, time, factor.ToString());
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Same two parameters as ComponentTest_BM_RPM, under
            /// SERVICE_Komponententest_Brennstoffvorwaermung; the factor is written in decimal.
            /// </summary>
            public LogEntry ComponentTest_Brennstoff(byte time, ushort factor)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Komponententest_Brennstoffvorwaermung));
                AddValueToComponentTest(ref logEntry, time, factor.ToString());
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Adds PAR_Komponente with the caller's component text first, then the shared time and
            /// factor pair. The factor string is passed on unchanged, so the caller decides its
            /// format.
            /// </summary>
            public LogEntry ComponentTest_Digital(string component, byte time, string factor)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Komponententest_digital));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Komponente);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, component));

                AddValueToComponentTest(ref logEntry, time, factor);
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Same layout as ComponentTest_BM_RPM for SERVICE_Komponententest_Gluehstift; for
            /// example, (10, 500) gives "10" and "500".
            /// </summary>
            public LogEntry ComponentTest_Gluehstift(byte time, ushort factor)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Komponententest_Gluehstift));

                AddValueToComponentTest(ref logEntry, time, factor.ToString());
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Same layout again for SERVICE_Komponententest_Heizluftgeblaese, with the time and
            /// decimal factor added by the shared helper.
            /// </summary>
            public LogEntry ComponentTest_Heizluftgeblaese(byte time, ushort factor)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Komponententest_Heizluftgeblaese));

                AddValueToComponentTest(ref logEntry, time, factor.ToString());
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Appends PAR_Zeitvorgabe as decimal time, then PAR_FaktorSollwert with the already
            /// formatted factor text. The entry is changed through its Parameters list, and
            /// logEntry itself is never reassigned. Callers rely on this order, because any
            /// component parameter they added comes first.
            /// </summary>
            private void AddValueToComponentTest(ref LogEntry logEntry, byte time, string factor)
            {
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Zeitvorgabe);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", time)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_FaktorSollwert);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, factor));
            }

            /// <summary>
            /// Builds the general test with four parameters: component, decimal time, hex factor
            /// and unit text. X2 only sets a minimum width, so 0x0F gives "0Fh" but 300 gives
            /// "12Ch". Only the factor is tagged ValueType.Single.
            /// </summary>
            public LogEntry ComponentTest(string component, byte time, ushort factor, string unit)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Komponententest_allg));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Komponente);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, component));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Zeitvorgabe);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", time)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_FaktorSollwert);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", factor))
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Single
                });
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Einheit);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, unit));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Builds SERVICE_Komponenten_PhysGroessen_lesen with no parameters.
            /// </summary>
            public LogEntry ComponentTestUnitConfiguration()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Komponenten_PhysGroessen_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }
        }

        public class Mode46 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_Uhrzeit_abfragen with no parameters.
            /// </summary>
            public LogEntry ReadTime()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Uhrzeit_abfragen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// Adds hours and then minutes as unpadded decimal, so 9 and 5 give "9" and "5". The
            /// values are not range-checked here, so 25 is passed on as "25".
            /// </summary>
            public LogEntry WriteTime(byte hours, byte minutes)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Uhrzeit_setzen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Stunde);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", hours)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Minute);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", minutes)));
                return logEntry;
            }
        }

        /// <summary>
        /// SAM services: deactivate and status request carry no parameters, and activate carries
        /// one key parameter.
        /// </summary>
        public class Mode47 : BaseMode
        {
            public LogEntry CreateLogEntrySAMDeactivate()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_SAM_deaktivieren))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry CreateLogEntrySAMStatusRequest()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_SAM_StatusRequest))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// The encryptedNumber bytes go into PAR_Schlüssel as a single string from
            /// ByteArrayToHexString with a space separator argument. They are not changed or
            /// length-checked here.
            /// </summary>
            public LogEntry CreateLogEntrySAMActivate(byte[] encryptedNumber)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_SAM_aktivieren));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Schlüssel);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, Tools.Coder.ByteArrayToHexString(encryptedNumber, " ")));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

        }

        /// <summary>
        /// Groups the SERVICE_MAB_* services. EEPROM addresses are 16-bit and written as X4, RAM
        /// and flash addresses are 32-bit and written as X8, and block lengths are decimal. None of
        /// these factories sets NoHeader.
        /// </summary>
        public class Mode48 : BaseMode
        {
            /// <summary>
            /// Takes only a baud rate, written as the enum's integer value. Unlike
            /// Mode34.StartBlockMode, it adds no bank parameter.
            /// </summary>
            public LogEntry StartBlockMode(Baudrate baudrate)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_einleiten));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Baudrate);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, ((int)baudrate).ToString()));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Builds SERVICE_MAB_RequestComplete with no parameters.
            /// </summary>
            public LogEntry RequestComplete()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_RequestComplete))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// Adds the start address as X4, then the block length in decimal; (0x0100, 16) gives
            /// "0100h" and "16".
            /// </summary>
            public LogEntry ReadEol(ushort adress, byte blocklength)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_EOL_Read));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Startadresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X4}h", adress)));

                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Blocklänge);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", blocklength)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Adds address, block length and data in that order. The blocklength argument is
            /// written as given and is not taken from data.Length.
            /// </summary>
            public LogEntry WriteEol(ushort adress, byte blocklength, byte[] data)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_EOL_Write));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Startadresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X4}h", adress)));

                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Blocklänge);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", blocklength)));

                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Daten);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, Tools.Coder.ByteArrayToHexString(data, " ")));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// The 32-bit address is padded to eight hex digits, so 0x2000 gives "00002000h"; the
            /// block length follows in decimal.
            /// </summary>
            public LogEntry ReadRam(uint adress, byte blocklength)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_RAM_Read));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Startadresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X8}h", adress)));

                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Blocklänge);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", blocklength)));

                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Same three parameters as WriteEol, but the address is X8 because it is a uint.
            /// </summary>
            public LogEntry WriteRam(uint adress, byte blocklength, byte[] data)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_RAM_Write));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Startadresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X8}h", adress)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Blocklänge);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", blocklength)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Daten);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, Tools.Coder.ByteArrayToHexString(data, " ")));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Same parameter layout as WriteRam, under SERVICE_MAB_FLASH_Write.
            /// </summary>
            public LogEntry WriteFlash(uint adress, byte blocklength, byte[] data)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_FLASH_Write));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Startadresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X8}h", adress)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Blocklänge);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", blocklength)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Daten);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, Tools.Coder.ByteArrayToHexString(data, " ")));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Adds the start address as X8 and the block length in decimal, like ReadRam.
            /// </summary>
            public LogEntry ReadFlash(uint adress, byte blocklength)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_FLASH_Read));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Startadresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X8}h", adress)));

                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Blocklänge);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", blocklength)));

                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Adds the start and then the end address, both X8; (0x0, 0xFFFF) gives "00000000h"
            /// and "0000FFFFh". The range is not validated here.
            /// </summary>
            public LogEntry FlashBlankCheck(uint startadress, uint endadress)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_FLASH_BlankCheck));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Startadresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X8}h", startadress)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Endadresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X8}h", endadress)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Ends the MAB sequence with no parameters and leaves NoHeader untouched, unlike
            /// Mode34.EndBlockMode.
            /// </summary>
            public LogEntry EndBlockMode()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_beenden))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// Adds a 32-bit start and end range, both X8, start first. Mode34.FlashErase takes a
            /// bank byte instead.
            /// </summary>
            public LogEntry FlashErase(uint startadress, uint endadress)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_MAB_FLASH_Erase));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Startadresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X8}h", startadress)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Endadresse);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X8}h", endadress)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }
        }

        /// <summary>
        /// Device-specific data services: two ID queries, read and write with caller-supplied
        /// parameters, and a WBUS version read.
        /// </summary>
        public class Mode49 : BaseMode
        {
            public LogEntry ReadDeviceSpecificDataIDs()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_GeraetespezifischeDaten_IDs_abfragen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry ReadDeviceSpecificDataVolatileIDs()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_GeraetespezifischeDaten_veraenderbareIDs_abfragen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// Adds each caller-supplied parameter in order, then sets the send interval from
            /// intervall, which defaults to Medium. No ID lookup happens here. An empty list gives
            /// an entry with no parameters, and a null list throws NullReferenceException.
            /// </summary>
            public LogEntry ReadDeviceSpecificData(List<LogEntryParameter> ids, ServiceSendIntervall intervall = ServiceSendIntervall.Medium)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_GeraetespezifischeDaten_lesen));
                foreach (var item in ids)
                {
                    logEntry.Parameters.Add(item);
                }
                logEntry.SendIntervall = intervall;
                return logEntry;
            }

            /// <summary>
            /// Fills the entry the same way as ReadDeviceSpecificData, then sets the Medium
            /// interval and copies forcePDU into ForcePDU; it is false when the argument is
            /// omitted.
            /// </summary>
            public LogEntry WriteDeviceSpecificData(List<LogEntryParameter> ids, bool forcePDU = false)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_GeraetespezifischeDaten_schreiben));
                foreach (var item in ids)
                {
                    logEntry.Parameters.Add(item);
                }
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                logEntry.ForcePDU = forcePDU;
                return logEntry;
            }
            /// <summary>
            /// Uses the same SERVICE_WBusVersion_lesen resource as Mode51.WBusVersion, so both
            /// methods produce entries with the same service name.
            /// </summary>
            public LogEntry ReadWBUSVersion()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_WBusVersion_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }
        }

        public class Mode50 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_Status_Betriebsdaten_IDs_abfragen with no parameters.
            /// </summary>
            public LogEntry OfferedIdentifier()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Status_Betriebsdaten_IDs_abfragen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// Builds SERVICE_Status_Betriebsdaten_lesen with no parameters; any IDs to read are
            /// not added here.
            /// </summary>
            public LogEntry GetIdentifier()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Status_Betriebsdaten_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }
        }

        /// <summary>
        /// Identification services, all without parameters.
        /// </summary>
        public class Mode51 : BaseMode
        {
            public LogEntry WBusVersion()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_WBusVersion_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry DeviceCoding()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Steuergeraet_Codierung_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry OfferedIdentifier()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Identifikationsdaten_Einstellungen_IDs_abfragen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// The only factory in the file that sets ServiceSendIntervall.No; every other service
            /// in Mode51 uses Medium.
            /// </summary>
            public LogEntry GetIdentifier()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Identifikationsdaten_Einstellungen_lesen))
                {
                    SendIntervall = ServiceSendIntervall.No
                };
            }

            public LogEntry DeviceName()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Heizgeraet_Kennung_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry DeviceIdentNumber()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Steuergeraet_Identnummer_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry HardSoftwareVersion()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Versionen_Hardware_Software_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry EOLIdentNumber()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_EolParametersatz_Identnummer_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry DeviceState()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Funktionszustand_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry SoftwareIdentnumber()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Software_Identnummer_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry Devicenumber()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Seriennummer_Pruefstandskennung_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry DeviceDate()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Heizgeraet_Herstelldatum_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry CostumerIdentnumber()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Kunden_Identnummer_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }
        }

        public class Mode53 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_Spannungsschwellen_lesen with no parameters.
            /// </summary>
            public LogEntry ReadVoltageCalibration()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Spannungsschwellen_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }
        }

        public class Mode54 : BaseMode
        {
            /// <summary>
            /// Adds the threshold voltage with the invariant culture (12.5 gives "12.5"), then the
            /// decimal time-window byte, in that order.
            /// </summary>
            public LogEntry VoltageUpCalibration(double voltageValue, byte time)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Ueberspannungsschwelle_schreiben));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Überspannungsschwelle);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, voltageValue.ToString(System.Globalization.CultureInfo.InvariantCulture)));

                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_ÜberspannungsschwelleZeitfenster);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", time)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Same layout as VoltageUpCalibration, using the Unterspannungsschwelle resources for
            /// the service and both parameters.
            /// </summary>
            public LogEntry VoltageDownCalibration(double voltageValue, byte time)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Unterspannungsschwelle_schreiben));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Unterspannungsschwelle);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, voltageValue.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                sP = Translate.GetRes(() => Resource_ODX_Database.PAR_UnterspannungsschwelleZeitfenster);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:d}", time)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }
        }

        public class Mode56 : BaseMode
        {
            /// <summary>
            /// Builds SERVICE_Fehler_lesen with no parameters.
            /// </summary>
            public LogEntry ReadErrors()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Fehler_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// Stores the caller's history id text exactly as given, with no formatting, and tags
            /// it ValueType.Single.
            /// </summary>
            public LogEntry Historiedata(string historyID)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Historydaten_lesen));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_Historywert);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, historyID)
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Single
                });
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Stores the error code text exactly as given under PAR_FehlerCode, tagged
            /// ValueType.Single like the history value.
            /// </summary>
            public LogEntry AdvancedErrorValues(string errorcode)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Fehler_erweiterteUmgebungsdaten_lesen));
                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_FehlerCode);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, errorcode)
                {
                    ShortNameValueType = LogEntryParameter.ValueType.Single
                });
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Builds SERVICE_Fehler_loeschen with no parameters.
            /// </summary>
            public LogEntry RemoveErrors()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Fehler_loeschen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// Builds SERVICE_Heizgeraet_entriegeln with no parameters.
            /// </summary>
            public LogEntry HeaterInterlock()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Heizgeraet_entriegeln))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }
        }

        /// <summary>
        /// CO2 services: the cold and warm calibrations carry one X2 hex value, while read, start,
        /// status, finish and abort carry none.
        /// </summary>
        public class Mode57 : BaseMode
        {
            public LogEntry Co2CalibrationRead()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Einstellung_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            /// <summary>
            /// Adds PAR_CO2Einstellung as X2 hex; co2Value 0x2A gives "2Ah".
            /// </summary>
            public LogEntry ColdCalibration(byte co2Value)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Kalteinstellung_Brennluftgeblaese));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_CO2Einstellung);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", co2Value)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            /// <summary>
            /// Same single hex parameter as ColdCalibration, under
            /// SERVICE_CO2_Warmeinstellung_Brennluftgeblaese.
            /// </summary>
            public LogEntry WarmCalibration(byte co2Value)
            {
                LogEntry logEntry = new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Warmeinstellung_Brennluftgeblaese));

                string sP = Translate.GetRes(() => Resource_ODX_Database.PAR_CO2Einstellung);
                logEntry.Parameters.Add(new LogEntryParameter(dataProvider.Instance.GetParameterID(sP), sP, string.Format("{0:X2}h", co2Value)));
                logEntry.SendIntervall = ServiceSendIntervall.Medium;
                return logEntry;
            }

            public LogEntry WarmCalibrationStart()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Warmeinstellung_starten))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry WarmCalibrationStatus()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Warmeinstellung_Status_lesen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry WarmCalibrationFinish()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Warmeinstellung_beenden))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }

            public LogEntry Co2CalibrationAbort()
            {
                return new LogEntry(Translate.GetRes(() => Resource_ODX_Database.SERVICE_CO2_Einstellung_abbrechen))
                {
                    SendIntervall = ServiceSendIntervall.Medium
                };
            }
        }

        #endregion

        #region BaseMode

        /// <summary>
        /// Basegroup
        /// </summary>
        public class BaseMode
        {
            /// <summary>
            /// Each mode instance holds its own WBusParameterDataProvider, and every lookup goes
            /// through its Instance member. The private setter lets derived modes read it but not
            /// replace it.
            /// </summary>
            protected WBusParameterDataProvider dataProvider { get; private set; }
            /// <summary>
            /// Runs before any derived mode's code, so dataProvider is set before any factory
            /// method can be called.
            /// </summary>
            public BaseMode()
            {
                this.dataProvider = new WBusParameterDataProvider();
            }
        }
        #endregion
    }
}
