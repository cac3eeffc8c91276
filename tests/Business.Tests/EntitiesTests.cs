using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using Business.Entities;
using Business.Entities.USB;
using Business.MultiLanguage;
using Exceptions;
using Xunit;

namespace Business.Tests
{
    /// <summary>
    /// The translation tables the application loads at start: the ODX database names (key ->
    /// ODX short name) and the common translations.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Points the translation layer at the test assembly's embedded resources. The ODX database
        /// names become the main table, and the common table serves as both the alternate and the
        /// common one. The en-US dictionaries are then built, so the English texts asserted below
        /// ("Heater status", "On") rely on these tables.
        /// </summary>
        public static void Load()
        {
            var asm = typeof(Resources).Assembly;
            Translate.SetResource(new ResourceManager("Business.Tests.OdxDatabase", asm));
            Translate.SetAltResource(new ResourceManager("Business.Tests.Common", asm));
            Translate.SetCommonResource(new ResourceManager("Business.Tests.Common", asm));
            Translate.BuildDictionaries("en-US");
        }
    }

    class SessionRecorder : ILocalDBOperations
    {
        public readonly List<string> Calls = new List<string>();
        public void Start(SessionTyp sessionTyp) { Calls.Add("Start " + sessionTyp); }
        public void Stop(SessionTyp sessionTyp) { Calls.Add("Stop " + sessionTyp); }
    }

    public class EntitiesTests
    {
        /// <summary>
        /// Runs before each test, because xUnit makes a new instance for every test. Each test
        /// therefore starts from loaded translations and default user settings, whatever an earlier
        /// test changed.
        /// </summary>
        public EntitiesTests()
        {
            Resources.Load();
            GlobalDataProvider.Instance.UserSettings = new UserSettings();
        }

        [Fact]
        public void SendQueueSendsOnceRequeuesCyclicRecordsSessionsAndGivesUpAfterRetries()
        {
            var db = new SessionRecorder();
            var list = new DeviceServiceList(db);
            var cyclic = new LogEntry("Status") { SendIntervall = ServiceSendIntervall.Cyclic };
            var single = new LogEntry("Kennung") { SendIntervall = ServiceSendIntervall.Medium };
            list.AddService(cyclic);
            list.AddService(single);
            list.StartRecordingBySession(SessionTyp.History);

            // Asking for the Job interval returns the entry queued as Medium, after which the
            // count drops to 1. The cyclic entry comes back on two calls in a row, so it is put
            // back after each take, while the other leaves the queue once taken.
            Assert.Same(single, list.GetNextService(ServiceSendIntervall.Job));
            Assert.Equal(1, list.Count);
            Assert.Same(cyclic, list.GetNextService(ServiceSendIntervall.Cyclic));
            Assert.Same(cyclic, list.GetNextService(ServiceSendIntervall.Cyclic));
            // Starting the History recording reaches the database exactly once.
            Assert.Equal(new[] { "Start History" }, db.Calls);

            // RetryCounter 2: two repeats go to the front of the queue, the third gives up.
            string error = null;
            list.CommunicationError += (s, e) => error = e.Value;
            // The error text expected below is the reference entry's PDU written as spaced hex
            // bytes.
            var request = new LogEntry("Kennung") { ReferenceLogEntry = new LogEntry { ServicePDU = new byte[] { 0x4F, 0x02, 0xD1, 0x9C } } };
            list.RepeatLastService(request);
            list.RepeatLastService(request);
            Assert.Null(error);
            // With the default RetryCounter of 2, the first two repeats raise no error, and the
            // repeated entry is returned first on a Job request. The third repeat raises
            // CommunicationError carrying "4F 02 D1 9C".
            Assert.Same(request, list.GetNextService(ServiceSendIntervall.Job));
            list.RepeatLastService(request);
            Assert.Equal("4F 02 D1 9C", error);
        }

        [Fact]
        public void SendQueueKeepsTheOrderOfTheOthersWhenOneIsTaken()
        {
            var list = new DeviceServiceList();
            var first = new LogEntry("Kennung") { SendIntervall = ServiceSendIntervall.Job };
            var evt = new LogEntry("Fehler") { SendIntervall = ServiceSendIntervall.EVENT };
            var second = new LogEntry("Status") { SendIntervall = ServiceSendIntervall.Job };
            list.AddService(first);
            list.AddService(evt);
            list.AddService(second);

            // An EVENT request takes the event entry out of the middle of the queue. The two Job
            // entries then come in the order they were added, and the queue ends empty.
            Assert.Same(evt, list.GetNextService(ServiceSendIntervall.EVENT));
            Assert.Same(first, list.GetNextService(ServiceSendIntervall.Job));
            Assert.Same(second, list.GetNextService(ServiceSendIntervall.Job));
            Assert.Equal(0, list.Count);
        }

        [Fact]
        public void SendQueueKeepsTheOrderOfServicesAddedWhileTheSenderTakesOne()
        {
            var list = new DeviceServiceList();
            var taken = new List<string>();
            bool done = false;
            // The consumer thread polls the Job interval until done is set, adding each taken
            // short name to the list under a lock on that list.
            var sender = new System.Threading.Thread(() =>
            {
                while (!done)
                {
                    LogEntry entry = list.GetNextService(ServiceSendIntervall.Job);
                    if (entry != null)
                        lock (taken) taken.Add(entry.ShortName);
                }
            });
            sender.Start();
            string[] names = { "Start", "Abbruch", "Status" };
            // Each round adds three entries and waits until all three are taken before starting
            // the next. Over 1000 rounds this checks that adding while the sender takes never
            // reorders or loses an entry: the expected list is the three names repeated 1000
            // times.
            for (int round = 1; round <= 1000; round++)
            {
                foreach (string name in names)
                    list.AddService(new LogEntry(name) { SendIntervall = ServiceSendIntervall.Job });
                while (taken.Count < round * names.Length)
                    System.Threading.Thread.Yield();
            }
            done = true;
            sender.Join();
            Assert.Equal(Enumerable.Range(0, 1000).SelectMany(r => names), taken);
        }

        [Fact]
        public void GlobalsHoldPathsLogQueueLogFileVersionAndLanguages()
        {
            var g = GlobalDataProvider.Instance;
            // The user data path lies in a "Melsatia" folder under the local application data
            // folder, and must exist once the provider has been created.
            Assert.StartsWith(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Melsatia"), g.UserApplicationDataPath);
            Assert.True(Directory.Exists(g.UserApplicationDataPath));
            // The test expects no dongle mode and no device port from the command line.
            Assert.False(g.IsApplicationInDongleMode);
            Assert.Null(g.GetCommandLineDevicePort);

            // 10005 plain messages plus one categorised message go in, but only 10001 are kept.
            // The in-memory log is thus expected to be capped at 10001 entries, newest last, and a
            // categorised message reads "category: Class(type name): text".
            for (int i = 0; i < 10005; i++)
                g.AddLogMessage("m" + i);
            g.AddLogMessage(this, LoggingCategory.JobHandler, "added");
            Assert.Equal(10001, g.GetLoggingData().Count);
            Assert.Equal("JobHandler: Class(EntitiesTests): added", g.GetLoggingData().Last());

            string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            // The first write leaves no file, so file logging starts ignored. It is switched back
            // to ignored after the second write, so later tests do not write to this temporary
            // file.
            g.Wtt3LogfilePath = log;
            g.WriteLogMessage("ignored");
            Assert.False(File.Exists(log));
            g.IgnoreLogging = false;
            g.WriteLogMessage("written");
            g.IgnoreLogging = true;
            Assert.Contains(":: written", File.ReadAllText(log));

            // The language list maps culture codes to display names.
            Assert.Equal("English", g.GetAllAvailibleLanguages()["en-US"]);
            Assert.Equal("en-US", g.InstallerLanguage);
        }

        [Fact]
        public void ParameterModelTranslatesCodesAndNotifiesViews()
        {
            // The parameter is built from a code, an indexed short name and a coded text. Name,
            // shortcut and value come back translated, and the index 2 is read out of "Status[2]".
            var p = new LogEntryParameter(ParaName.PAR_Status, "Status[2].Zustand", "AN");
            Assert.Equal("Heater status", p.Name);
            Assert.Equal("St", p.ShortCut);
            Assert.Equal("On", p.Value);
            Assert.Equal(2, p.ArrayIndex);
            // Setting the index rewrites it inside the short name, while the name without array
            // information keeps only the part after the dot.
            p.ArrayIndex = 5;
            Assert.Equal("Status[5].Zustand", p.ShortName);
            Assert.Equal("Zustand", p.ShortNameWithoutArrayInformation);

            // A number shows as two hex digits, 10 -> "0A". As a byte field, the bytes are spaced
            // in the coded string and joined in Value, and setting ShortNameValue afterwards
            // leaves Value at "0AFF".
            p.CodedValue = 10;
            Assert.Equal("0A", p.CodedValueString);
            p.PhysicalType = PhysicalType.BYTEFIELD;
            p.CodedValue = new byte[] { 0x0A, 0xFF };
            p.ShortNameValue = "ignored";
            Assert.Equal("0A FF", p.CodedValueString);
            Assert.Equal("0AFF", p.Value);

            int viewChanges = 0;
            // Each SetDisplayMode call raises ParameterViewChanged once, passing the parameter
            // itself, and IsIdentifierKey follows the Exists flag of the identifier passed.
            p.ParameterViewChanged += (s, e) => { Assert.Same(p, e.Value); viewChanges++; };
            p.SetDisplayMode(EDisplayMode.VIEW_IDENTIFIER, new DisplayIdentifier { Exists = true });
            Assert.True(p.IsIdentifierKey);
            p.SetDisplayMode(EDisplayMode.VIEW_IDENTIFIER, new DisplayIdentifier { Exists = false });
            Assert.False(p.IsIdentifierKey);
            Assert.Equal(2, viewChanges);

            var category = new LogEntryParameterCategory("Werte");
            var enabled = new LogEntryParameter(ParaName.PAR_Time, "Zeit", "1") { Enabled = true };
            category.AddParameter(p);
            category.AddParameter(enabled);
            // The category's text is its name followed by a count in brackets; with the two
            // parameters added, the test expects 1.
            Assert.Equal("Werte(1)", category.ToString());
            category.Clear();
            Assert.Equal(0, category.Count);

            var twice = new[] { p, new LogEntryParameter(ParaName.PAR_Status, "Status[5].Zustand", "AUS"), enabled };
            // The comparer treats two parameters with the same short name "Status[5].Zustand" as
            // equal even though their values differ, so three parameters give two distinct ones.
            Assert.Equal(2, twice.Distinct(new LogEntryParameterComparer()).Count());
        }

        [Fact]
        public void TraceIsGroupedByHourTenMinutesAndMinute()
        {
            // Four timestamps from the same hour go into both the summary and a single hour group.
            var summary = new LogEntrySummary();
            var hour = new LogEntrySummaryHours(summary, 10);
            int added = 0;
            foreach (var t in new[] { "10:03:05", "10:03:40", "10:05:00", "10:14:00" })
            {
                var entry = new LogEntry { Timestamp = DateTime.Today.Add(TimeSpan.Parse(t)) };
                summary.AddLogEntry(entry);
                hour.AddLogEntry(entry);
                added++;
            }
            // The summary keeps the time of its first entry.
            Assert.Equal(DateTime.Today.AddHours(10).AddMinutes(3).AddSeconds(5), summary.dateTime);
            // Worked grouping: the first ten-minute group starts at the minute of its first entry,
            // 10:03, and ends at 10:12. So 10:03:40 and 10:05 join it, giving a last minute of 5,
            // while 10:14 opens a second group.
            Assert.Equal(2, hour._listOfTenMinutes.Count);
            Assert.Equal(3, hour._listOfTenMinutes[0].startDateTime.Minute);
            Assert.Equal(12, hour._listOfTenMinutes[0].endDateTime.Minute);
            Assert.Equal(5, hour._listOfTenMinutes[0].LastMinute);
            Assert.Equal(14, hour._listOfTenMinutes[1].LastMinute);
        }

        [Fact]
        public void SimulatorBuildsFramedMessagesAndBroadcastStreams()
        {
            // The request data 10 01 is framed as F4, the length 03 (two data bytes plus the
            // checksum), then the checksum. The checksum is the XOR of all bytes before it:
            // F4^03^10^01 = E6.
            var service = new DiagnosticService { Name = "Kennung" };
            var request = new RequestService { Type = PelteNix.ODXData.RequestResponseType.Request };
            request.AddNewParameter(new SingleParameter { ParameterCodedValue = 0x10, IsActive = true });
            request.AddNewParameter(new SingleParameter { ParameterCodedValue = 0x01, IsActive = true });
            service.AddRequestResponse(request);
            Assert.Equal("F4-03-10-01-E6", service.ActiveRequestMessageAsString);

            // Of the two positive responses, only the active one is framed: 4F-02-90 with checksum
            // 4F^02^90 = DD.
            var first = new ResponseService { Type = PelteNix.ODXData.RequestResponseType.PositiveResponse };
            first.AddNewParameter(new SingleParameter { ParameterCodedValue = 0x90, IsActive = true });
            var second = new ResponseService { Type = PelteNix.ODXData.RequestResponseType.PositiveResponse, IsActive = false };
            second.AddNewParameter(new SingleParameter { ParameterCodedValue = 0x91, IsActive = true });
            service.AddRequestResponse(first);
            service.AddRequestResponse(second);
            Assert.Equal("4F-02-90-DD", service.ActiveResponseMessageAsString);
            // Putting the response list into interval mode and stepping it makes the second
            // response active, with checksum 4F^02^91 = DC. The list's text shows the response
            // kind with the count 2.
            service.ListOfPositiveResponses.IsIntervall = true;
            service.ListOfPositiveResponses.IntervallServices();
            Assert.Equal("4F-02-91-DC", service.ActiveResponseMessageAsString);
            Assert.Equal("Positive Response(2)", service.ListOfPositiveResponses.ToString());

            // A multi-byte value spread over two bytes, most significant first.
            var merged = new MergeParameter();
            // Setting 0x1234 (4660) fills high with 12 and low with 34. The request grows to 10 01
            // 12 34, its length becomes 05 and its checksum F4^05^10^01^12^34 = C6.
            var high = new SingleParameter { IsActive = true };
            var low = new SingleParameter { IsActive = true };
            request.AddNewParameter(high);
            request.AddNewParameter(low);
            merged.AddParameter(new[] { high, low });
            merged.ParameterCodedValue = 0x1234;
            Assert.Equal("1234", merged.ParameterHEX);
            Assert.Equal("4660", merged.ParameterDEZ);
            Assert.True(high.IsMergedParameter);
            Assert.Equal("F4-05-10-01-12-34-C6", service.ActiveRequestMessageAsString);

            // The sender stream repeats the request data under header 4F, with checksum 7D. The
            // broadcast stream carries the active response 91 under header 44, with checksum
            // 44^02^91 = D7, and both broadcast states, off and on, are offered.
            var sender = new SenderService(service);
            Assert.Equal(new[] { false, true }, sender.AvailableBroadcastStates);
            Assert.Equal("4F-05-10-01-12-34-7D", sender.SenderBytestreamAsString);
            Assert.Equal("44-02-91-D7", sender.BroadcastBytestreamAsString);
        }

        [Fact]
        public void SettingTheChecksumAutomationToItsCurrentStateKeepsTheMessage()
        {
            var service = new DiagnosticService { Name = "Kennung" };
            var request = new RequestService { Type = PelteNix.ODXData.RequestResponseType.Request };
            request.AddNewParameter(new SingleParameter { ParameterCodedValue = 0x10, IsActive = true });
            request.AddNewParameter(new SingleParameter { ParameterCodedValue = 0x01, IsActive = true });
            service.AddRequestResponse(request);

            // With the checksum calculated automatically, the request holds only its two data
            // parameters.
            request.IsAutoCalculateChecksum = true;
            Assert.Equal("F4-03-10-01-E6", service.ActiveRequestMessageAsString);
            Assert.Equal(2, request.ListOfParameter.Count);

            // Switching it off twice in a row must act like switching it off once: three more
            // parameters appear in the list, and the framed bytes stay the same.
            request.IsAutoCalculateChecksum = false;
            request.IsAutoCalculateChecksum = false;
            Assert.Equal("F4-03-10-01-E6", service.ActiveRequestMessageAsString);
            Assert.Equal(5, request.ListOfParameter.Count);

            // Switching it back on removes the added parameters again without changing the
            // message.
            request.IsAutoCalculateChecksum = true;
            Assert.Equal("F4-03-10-01-E6", service.ActiveRequestMessageAsString);
            Assert.Equal(2, request.ListOfParameter.Count);
        }

        /// <summary>
        /// Tells requests (sent by the tester, address F4) from responses by the address byte the
        /// message came with, as the ODX database would by the service id.
        /// </summary>
        class AddressCreator : IDiagnosticServiceCreator
        {
            public DiagnosticService ConvertAnyMessageToDiagnosticService(byte[] bytes, out string serviceName, out Exception creationException)
            {
                // The name comes from the first byte with bit 7 masked off, so a mode and its
                // answer (mode | 0x80) give the same name. The test below expects Service_50 from
                // the 0x50 request and its 0xD0 answer.
                serviceName = string.Format("Service_{0:X2}", bytes[0] & 0x7F);
                creationException = null;
                return null;
            }
            /// <summary>
            /// Bit 7 clear marks a request; bit 7 set marks an answer.
            /// </summary>
            public bool IsRequest(byte[] bytes) { return (bytes[0] & 0x80) == 0; }
            public bool IsResponse(byte[] bytes) { return !IsRequest(bytes); }
            public bool AssignServiceType(BaseService service, byte[] bytes) { return false; }
        }

        class TreeModel : IDiagnosticServiceTreeViewModel
        {
            public readonly List<DiagnosticService> Services = new List<DiagnosticService>();
            public readonly List<ITestSequenceItem> Sequences = new List<ITestSequenceItem>();
            public DiagnosticService CreateDiagnosticService(string name) { return new DiagnosticService { Name = name }; }
            public ITestSequenceItem AddTestSequenceItem(ITestSequenceItem item) { Sequences.Add(item); return item; }
            public void AddDiagnosticService(DiagnosticService service) { Services.Add(service); }
        }

        [Fact]
        public void RecordedTraceBecomesSimulatorServicesAndTestSequence()
        {
            // Two identical requests with one answer between them, in the order tester, heater,
            // tester.
            var trace = new[]
            {
                new LogEntry { ServicePDU = new byte[] { 0xF4, 0x03, 0x50, 0x05, 0xA2 }, ProtocolType = ProtocolServiceType.Tx, DiffTime = TimeSpan.FromMilliseconds(100) },
                new LogEntry { ServicePDU = new byte[] { 0x4F, 0x03, 0xD0, 0x05, 0x99 }, ProtocolType = ProtocolServiceType.Rx, DiffTime = TimeSpan.FromMilliseconds(20) },
                new LogEntry { ServicePDU = new byte[] { 0xF4, 0x03, 0x50, 0x05, 0xA2 }, ProtocolType = ProtocolServiceType.Tx, DiffTime = TimeSpan.FromMilliseconds(100) },
            };
            var model = new TreeModel();
            var transformer = new LogTransformer(trace, model, new AddressCreator());
            // The addresses found are the nibbles of the header bytes F4 and 4F, that is 0x04 and
            // 0x0F.
            Assert.Equal(new byte[] { 0x04, 0x0F }, transformer.ExtractAvailableAddresses().OrderBy(b => b));

            // Transforming for address 0x0F gives one service and one sequence holding one script
            // with one sender. The repeated request becomes a repeat count of 2, not a second
            // sender.
            transformer.Transform(0x0F);
            Assert.Equal("Service_50", model.Services.Single().Name);
            var sequence = (TestSequence)model.Sequences.Single();
            var script = (TestScript)sequence.Items.Single();
            var sender = (SenderService)script.Items.Single();
            Assert.Equal(2, sender.RepeatCount);
            Assert.Equal("F4-03-50-05-A2", sender.Service.ActiveRequestMessageAsString);
        }

        [Fact]
        public void CronusValuesAreCodedBigEndianScaledAndAsVersionTimeOrBcd()
        {
            // Worked coding: 25.0 with factor 0.1 and offset -50 gives the raw value (25 + 50) /
            // 0.1 = 750 = 0x02EE, written big-endian. Reading those two bytes back gives 25.0 to
            // six places.
            var temperature = new ParameterItem { Name = "TEMP", DataType = DataTypes.Int16, Factor = 0.1, Offset = -50, MinRawValue = short.MinValue, MaxRawValue = short.MaxValue, Unit = "" };
            Assert.Equal(new byte[] { 0x02, 0xEE }, ParameterItemSerializer.Serialize(temperature, 25.0));
            Assert.Equal(25.0, (double)ParameterItemSerializer.Deserialize(temperature, new byte[] { 0x02, 0xEE }), 6);
            var limited = new ParameterItem { Name = "L", DataType = DataTypes.UInt8, Factor = 1, MinRawValue = 0, MaxRawValue = 100, Unit = "" };
            // A value above MaxRawValue is held at it, so 300 becomes 100.
            Assert.Equal(new byte[] { 100 }, ParameterItemSerializer.Serialize(limited, 300));

            var version = new ParameterItem { Name = "SW", DataType = DataTypes.UInt8Array, Unit = "BCD_3" };
            // With unit BCD_3, each byte is read as two decimal digits, leading zeros are dropped
            // and the parts are joined with dots: 12 05 01 -> "12.5.1".
            Assert.Equal("12.5.1", ParameterItemSerializer.Deserialize(version, new byte[] { 0x12, 0x05, 0x01 }).ToString());
            var bcd = new ParameterItem { Name = "NR", DataType = DataTypes.UInt8Array, Unit = "BCD" };
            // A nibble that is not a decimal digit shows as "?", so "12 3A" reads "123?".
            Assert.Equal("123?", ParameterItemSerializer.DeserializeDefault(bcd, "12 3A").ToString());
            // ByteString with the Array unit prints the bytes as spaced hex.
            Assert.Equal("01 AB", new ByteString(new byte[] { 0x01, 0xAB }, ParameterItem.UnitConstants.Array).ToString());
            var time = new ParameterItem { Name = "VAL_TIME_CRONUS", DataType = DataTypes.UInt8Array, Unit = "Array" };
            var stamp = new DateTime(2020, 5, 17, 8, 30, 0);
            // A time coded with ToCronusTime is read back as a CronusDateTime and converts to the
            // same date and time.
            var coded = DateTimeUtils.ToCronusTime(stamp).Value;
            Assert.IsType<CronusDateTime>(ParameterItemSerializer.Deserialize(time, coded));
            Assert.Equal(stamp, DateTimeUtils.FromCronusDateTime(new CronusDateTime(coded)));

            // Commissioning steps through the routines of INITIAL_OPERATION_SEQUENCE.
            var status = new ParameterItem { Name = Commissioning.InitialOperationParameterName, Encodings = new List<ParameterEncoding> { new ParameterEncoding { Description = "neu" }, new ParameterEncoding { Description = "fertig" } } };
            // The sequence bytes 01 00 0A sit beside routines whose default values are 0x01 and 10
            // (0x0A). The test expects two steps, with StepNext returning false after the last
            // one. It also expects the status value 0 in the host to pick the first encoding,
            // "neu".
            var sequence = new ParameterItem { Name = Commissioning.InitialOperationSequenceParameterName, DefaultValue = "01 00 0A" };
            var routines = new[] { new ParameterItem { Name = "Entlueften", DefaultValue = "0x01" }, new ParameterItem { Name = "Kalibrieren", DefaultValue = "10" } };
            var host = new VirtualPropertiesObject(new[] { new VirtualProperty(null, Commissioning.InitialOperationParameterName, (byte)0, new Attribute[0], typeof(byte)) });
            host.SetPropertyValue(Commissioning.InitialOperationParameterName, (byte)0);
            var commissioning = new Commissioning(new Dictionary<string, VirtualPropertiesObject> { { Commissioning.InitialOperationParameterName, host } }, new[] { status, sequence }, routines);
            Assert.True(commissioning.CommissioningInit());
            Assert.Equal("neu", commissioning.CommissioningStatusDesciption);
            Assert.Equal("Entlueften", commissioning.CurrentRoutineName);
            Assert.True(commissioning.StepNext());
            Assert.Equal("Kalibrieren", commissioning.CurrentRoutineName);
            Assert.Equal("2 / 2", commissioning.GetCurrentCommissioningStepString());
            Assert.False(commissioning.StepNext());
        }

        [Fact]
        public void SettingsAreClonedAndSerialised()
        {
            var settings = new UserSettings();
            // The default baud rate is 19200, and setting 0 does not stick: the default remains.
            Assert.Equal(Baudrate.BR_19200, settings.CommunicationSettings.Baudrate);
            Assert.Equal(19200, (int)settings.CommunicationSettings.Baudrate);
            settings.CommunicationSettings.Baudrate = 0;
            Assert.Equal(Baudrate.BR_19200, settings.CommunicationSettings.Baudrate);
            Assert.Equal(DeviceAddress.ADR_4, settings.CommunicationSettings.DeviceAddress);
            Assert.Equal("StdRS232:COM1", settings.CommunicationSettings.SelectedDeviceCode);
            Assert.Equal(Path.Combine(GlobalDataProvider.Instance.ApplicationPath, "ODXDatenbank", "WBus.odx-d"), settings.CommunicationSettings.DatabasePath);
            Assert.Equal(Color.Blue, settings.ProtocolWindowSettings.ColorFilter[ProtocolServiceType.TX].Foreground);

            // A filter entry has the form "name|foreground|background", and an entry not in that
            // form is dropped.
            var filter = new TelegramFilter(new System.Collections.Specialized.StringCollection { "Kennung|Red|White", "kaputt" });
            Assert.Equal(new[] { "Kennung|Red|White" }, filter.ToStringArray());
            settings.ProtocolWindowSettings.TelegramFilter = filter;
            settings.ProtocolWindowSettings.WindowLocation = new Point(10, 20);

            // The deep copy gives new settings objects carrying the same values, including the
            // filter colours and the default retry counter of 2.
            var copy = DeepCopy<UserSettings>.Clone(settings);
            Assert.NotSame(settings.ProtocolWindowSettings, copy.ProtocolWindowSettings);
            Assert.Equal(new Point(10, 20), copy.ProtocolWindowSettings.WindowLocation);
            Assert.Equal(Color.Red, copy.ProtocolWindowSettings.TelegramFilter.Clone()["Kennung"].Foreground);
            Assert.Equal(2, copy.GlobalSettings.RetryCounter);
        }

        [Fact]
        public void UsbAdapterIsNotFoundWithoutSetupApi()
        {
            string desc = "none", id = "none";
            Guid cls = Guid.Empty;
            Assert.False(USBDevice.FindUsbDevice("0547", "0666", ref desc, ref id, ref cls));
            Assert.Equal("none", desc);
        }

        public class Ordered { [PropertyOrder(2)] public int B { get; set; } [PropertyOrder(1)] public int A { get; set; } public int C { get; set; } }

        [Fact]
        public void UtilitiesCopySerialiseEncryptSortLogAndRotate()
        {
            var list = new List<int> { 1, 2 };
            Assert.NotSame(list, DeepCopy<List<int>>.Clone(list));
            // Slice takes a start and a count, so (1, 2) on 1..4 gives 2, 3.
            Assert.Equal(new[] { 2, 3 }, new[] { 1, 2, 3, 4 }.Slice(1, 2));
            // JSON comes out as UTF-8 bytes.
            var json = JsonSerializer.Serialize(new List<string> { "a" });
            Assert.Equal("[\"a\"]", System.Text.Encoding.UTF8.GetString(json));
            Assert.Equal("a", JsonSerializer.Deserialize<List<string>>(json)[0]);
            // Encrypting and then decrypting with the same password returns the text, and Rot13
            // turns "Hello" into "Uryyb".
            Assert.Equal("Geheim 42", Crypt.DecryptString(Crypt.EncryptString("Geheim 42", "pw"), "pw"));
            Assert.Equal("Uryyb", Crypt.Rot13("Hello"));

            GlobalDataProvider.Instance.UserSettings.GlobalSettings.Language = "de-DE";
            string culture = null;
            // CultureTask runs its work with the UI culture set to the language from the user
            // settings.
            CultureTask.StartNew(() => culture = CultureInfo.CurrentUICulture.Name).Wait();
            Assert.Equal("de-DE", culture);

            var names = new PropertySorter().GetProperties(null, new Ordered(), null).Cast<System.ComponentModel.PropertyDescriptor>().Select(p => p.Name);
            // Properties without an order come first, then the ordered ones by PropertyOrder: C,
            // A, B.
            Assert.Equal(new[] { "C", "A", "B" }, names);

            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string file = Path.Combine(dir, "app.log");
            Directory.CreateDirectory(dir);
            // A 600 KB log file is moved to app.000 before the new line is written, and each line
            // ends with ":: text" and a line feed.
            File.WriteAllText(file, new string('x', 600 * 1024));
            Logfile.Write(file, "neu");
            Assert.True(File.Exists(Path.Combine(dir, "app.000")));
            Assert.EndsWith(":: neu\n", File.ReadAllText(file));

            // Creating the exception writes its message to the application log file. Backslashes
            // in the stored path are turned into the platform separator so the file is found off
            // Windows.
            var e = new ImportException("CSV kaputt");
            Assert.Contains("CSV kaputt", File.ReadAllText(Filenames.Logfile.Replace('\\', Path.DirectorySeparatorChar)));
            Assert.IsAssignableFrom<MelsatiaException>(e);
        }
    }
}
