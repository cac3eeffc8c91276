/*
 * Exercises the ODX library without a bus. A communication system loads Test.odx, and the tests
 * browse its heater layer, interpret captured byte messages, build request and response PDUs, and
 * check the log files and load errors. NewSystem is the common start for the interpreting tests:
 * it gives each system its own log directory from NewLogDir, adds the file as database "db" and
 * returns a communicator for the "Heater" layer. No test here activates a communicator; every
 * message is handed in as bytes. The temperatures asserted throughout fit physical = coded − 50,
 * so coded 70 gives 20 °C and coded 80 gives 30 °C.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using PelteNix;
using PelteNix.ODXData;
using Xunit;

namespace PelteNix.Tests
{
    /// <summary>ODX database, model and offline interpretation (no bus)</summary>
    public class OdxTests
    {
        /// <summary>
        /// Resolved against the application base directory, so the test data must sit beside the
        /// test assemblies; ProtocolTests and the bus tests read the same folder.
        /// </summary>
        internal static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PelteNixData");
        internal static readonly string OdxFile = Path.Combine(DataDir, "Test.odx");

        /// <summary>
        /// Each call creates a new directory under the temp path, named with a GUID in "N" form (32
        /// hex digits, no hyphens), so systems from different tests never write into the same log
        /// directory. The directory is left in place afterwards.
        /// </summary>
        internal static string NewLogDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "peltenix" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The database is added under the name "db" before the communicator is created, because
        /// createCommunicator finds it by that name and then finds the layer "Heater" inside it.
        /// The caller disposes the returned system, and the communicator comes back through the out
        /// parameter.
        /// </summary>
        internal static ODXCommSystem NewSystem(out ODXCommunicator comm, string deviceCode = "StdRS232:/dev/null")
        {
            ODXCommSystem sys = new ODXCommSystem(NewLogDir(), 65536, 2, 2, 2);
            sys.addDatabase("db", OdxFile);
            comm = sys.createCommunicator("db", "Heater", deviceCode);
            return sys;
        }

        [Fact]
        public void Model_BrowsesLayersServicesAndDataObjects()
        {
            using (ODXCommSystem sys = new ODXCommSystem(NewLogDir(), 65536, 2, 2))
            {
                // Single() fails unless the container holds exactly one base variant, so this line
                // also pins that count.
                ODXDiagLayerContainer dlc = sys.addDatabase("db", OdxFile).DiagLayerContainer;
                ODXDiagnosticLayer heater = dlc.BaseVariants.Single();
                Assert.Equal("SimpleKLine", dlc.Protocols.Single().ShortName);
                // Assert.Same checks that the layer's root protocol is the very object listed in
                // the container.
                Assert.Same(dlc.Protocols.Single(), heater.RootProtocol);
                // The service names are sorted before comparing, so the order in the ODX file does
                // not matter.
                Assert.Equal(new[] { "ReadEntries", "ReadSensor", "ReadTemp", "ReadValue", "WriteState" },
                    heater.AllDiagnosticServices.Select(s => s.ShortName).OrderBy(n => n));
                Assert.Equal("NR_Read", heater.getDiagServiceByShortName_withEx("ReadTemp").NegResponses.Single().ShortName);

                // The lookup returns a general data-dictionary object, and the cast fails if
                // DOP_Temp is not a data object property.
                ODXDataObjectProperty temp = (ODXDataObjectProperty)heater.getDataDictObjByShortName("DOP_Temp");
                Assert.Equal(ODXCompuMethod.ODXCompuMethodType.LINEAR, temp.CompuMethod.CompuMethodType);
                Assert.Equal("°C", temp.Unit.DisplayName);
                // The linear compu method maps coded 70 to 20.0.
                Assert.Equal(20.0, temp.codedValueToPhysicalValue(70u));
                ODXDataObjectProperty state = (ODXDataObjectProperty)heater.getDataDictObjByShortName("DOP_State");
                // The state DOP gives a text, not a number: coded 1 becomes "ON".
                Assert.Equal("ON", state.codedValueToPhysicalValue(1u));
                Assert.Equal(2, heater.getTableByID_withEx("T_Sensors").Rows.Count);
                Assert.Equal(2, heater.getStructureByID_withEx("S_Entry").OdxParams.Count);
                // A DataBytePos of 1 means the mux begins after the first byte, which matches the
                // mux test below, where D0 06 01 puts 06 at that position.
                Assert.Equal(1, heater.getMuxByID_withEx("MUX_Value").DataBytePos);
                Assert.Contains("EOPF_Entries", heater.getEndOfPduFieldByID_withEx("EOPF_Entries").ShortName);
                // getHierarchyStr returns a text dump of the database, and the dump names the DOP.
                Assert.Contains("DOP_Temp", sys.getDatabase("db").getHierarchyStr());
            }
        }

        [Fact]
        public void Interpret_CapturedMessagesWithConstraintChecks()
        {
            ODXCommunicator comm;
            using (NewSystem(out comm))
            {
                // The communicator-level call finds the service from the bytes themselves. The
                // request 50 05 and the response D0 05 46 both carry Id 5, and coded 70 in the
                // response becomes 20 °C.
                IntertreterResult ok = comm.interpreteResponseMsg(new byte[] { 0xD0, 0x05, 70 }, new byte[] { 0x50, 0x05 });
                Assert.Null(ok.Error);
                Assert.Equal("PR_ReadTemp", ok.RequestResponse.ShortName);
                Assert.Equal(20.0, ok.Values.getPhysicalValue("Temp"));
                // The second argument adds the unit, so the result is "20 °C".
                Assert.Equal("20 °C", ok.Values.getPhysicalValueString("Temp", true));
                Assert.Equal(0, ok.ConstraintViolationCount);

                // coded 250 lies outside the internal constraint 0..200
                IntertreterResult bad = comm.interpreteResponseMsg(new byte[] { 0xD0, 0x05, 250 }, new byte[] { 0x50, 0x05 });
                // Exactly one violation is counted, and the offending value itself is marked
                // NOT_VALID.
                Assert.Equal(1, bad.ConstraintViolationCount);
                Assert.Equal(ODXConstraints.Validity.NOT_VALID, bad.Values["Temp"].ConstraintInfo.Validity);

                // matching request param: the answer belongs to another id than the request
                IntertreterResult mismatch = comm.createCommService("ReadTemp").interpreteResponseMsg(new byte[] { 0xD0, 0x06, 70 }, new byte[] { 0x50, 0x05 });
                // Because this call is bound to ReadTemp, the response Id 06 is compared with the
                // request Id 05. The mismatch is reported in Error rather than thrown.
                Assert.NotNull(mismatch.Error);

                // No request is given here. The leading 7F is taken as a negative response, and
                // its Id parameter reads as coded 9.
                IntertreterResult neg = comm.interpreteAnyMsg(new byte[] { 0x7F, 0x50, 0x09 });
                Assert.Equal(RequestResponseType.NEG_RESPONSE, neg.RequestResponse.Type);
                Assert.Equal(9u, neg.Values.getCodedValue("Id"));

                // Only request bytes are given. 50 06 identifies WriteState, the same prefix its
                // built request has in the service test, and coded 1 becomes "ON".
                IntertreterResult req = comm.interpreteRequestMsg(new byte[] { 0x50, 0x06, 0x01 });
                Assert.Equal("WriteState", req.DiagService.ShortName);
                Assert.Equal("ON", req.Values.getPhysicalValue("State"));
            }
        }

        [Fact]
        public void Interpret_StructuresArraysMuxAndTables()
        {
            ODXCommunicator comm;
            using (NewSystem(out comm))
            {
                // The end-of-PDU field repeats the entry structure (Id, Temp) until the bytes run
                // out. The three pairs (1,60), (2,80) and (3,100) give three fields.
                RequestResponseData entries = comm.interpreteAnyMsg(new byte[] { 0xD1, 1, 60, 2, 80, 3, 100 }).Values;
                Assert.Equal(3, entries["Entries"].Array.FieldCount);
                // Array fields count from 0, so Entries[1] is the second pair, and coded 80
                // becomes 30.0.
                Assert.Equal(30.0, entries.getPhysicalValue("Entries[1].Temp"));
                Assert.Equal(3u, entries.getCodedValue("Entries[2].Id"));

                // No request is passed. The byte 06 at the mux position selects the State case,
                // and the following 01 becomes "ON". The switch key itself is listed as a
                // MUX_SWITCH value.
                RequestResponseData mux = comm.createCommService("ReadValue").interpreteResponseMsg(new byte[] { 0xD0, 6, 1 }).Values;
                Assert.Equal("ON", mux.getPhysicalValue("Value.State"));
                Assert.Equal(RequestResponseData.DataObject_ValueType.MUX_SWITCH, mux["Value.SwitchKey"].ValueType);

                // The key 5 selects one of the two T_Sensors rows, and that row's structure reads
                // 75 as Data.Temp = 25.0.
                RequestResponseData table = comm.interpreteAnyMsg(new byte[] { 0xD2, 5, 75 }).Values;
                Assert.Equal(25.0, table.getPhysicalValue("Data.Temp"));
                // The table is looked up under its name with the "<TABLE>" suffix, while the row's
                // data keep the name Data.Temp.
                RequestResponseData.DataObject_Table rows = table["Sensor<TABLE>"].Table;
                Assert.Equal(5u, rows.Rows.Single().CodedKey.CodedValue);
                Assert.Equal("Data.Temp", rows.Rows.Single().Structure.DataObjects.Single().FullQualifiedName);
            }
        }

        [Fact]
        public void Service_BuildsRequestAndResponsePdusWithoutSending()
        {
            ODXCommunicator comm;
            using (NewSystem(out comm))
            {
                ODXCommService write = comm.createCommService("WriteState");
                // With nothing set, the request takes the State default from the ODX, coded 0.
                Assert.Equal(new byte[] { 0x50, 0x06, 0x00 }, write.getRequestMsg()); // default OFF from the ODX
                // Each addSet call for State replaces the value from the call before it. A
                // physical value goes through the text table ("ON" → 01), a coded value goes in as
                // it is, and a raw value goes in unchanged as 07.
                write.addSetPhysicalParam("State", "ON");
                Assert.Equal(new byte[] { 0x50, 0x06, 0x01 }, write.getRequestMsg());
                write.addSetCodedParam("State", 0u);
                Assert.Equal(new byte[] { 0x50, 0x06, 0x00 }, write.getRequestMsg());
                write.addSetRawParam("State", 7);
                Assert.Equal(new byte[] { 0x50, 0x06, 0x07 }, write.getRequestMsg());
                Assert.Contains(write.getRequestParamInfos().ParamInfos, i => i.FullQualifiedName == "State");

                ODXCommService read = comm.createCommService("ReadTemp");
                // With this flag set, parameters set on the service go into the response PDU
                // instead of the request.
                read.UseServiceForResponse = true;
                // Physical 21.0 is coded as 21 + 50 = 71.
                read.addSetPhysicalParam("Temp", 21.0);
                byte[] response = read.getResponseMsg(new byte[] { 0x50, 0x05 });
                Assert.Equal(new byte[] { 0xD0, 0x05, 71 }, response); // the Id as in the request
                // Index 0 picks the first negative response of ReadTemp, which is NR_Read.
                read.setResponse(RequestResponseType.NEG_RESPONSE, 0);
                Assert.Equal("NR_Read", read.SelectedResponse.ShortName);

                ODXCommService entries = comm.createCommService("ReadEntries");
                entries.UseServiceForResponse = true;
                // Setting elements by index gives Entries two elements. Temps 0 and 10 are coded
                // 50 and 60, and the Ids are written as given, which yields D1 01 32 02 3C.
                entries.addSetCodedParam("Entries[0].Id", 1u);
                entries.addSetPhysicalParam("Entries[0].Temp", 0.0);
                entries.addSetCodedParam("Entries[1].Id", 2u);
                entries.addSetPhysicalParam("Entries[1].Temp", 10.0);
                Assert.Equal(new byte[] { 0xD1, 1, 50, 2, 60 }, entries.getResponseMsg());
            }
        }

        [Fact]
        public void CommSystem_WritesRotatingLogFiles()
        {
            string dir = NewLogDir();
            using (ODXCommSystem sys = new ODXCommSystem(dir, 4096, 2, 2, 2))
            {
                sys.addDatabase("db", OdxFile);
            }
            // The directory is listed after the using block, so the system has been disposed by
            // then.
            string[] files = Directory.GetFiles(dir).Select(Path.GetFileName).ToArray();
            // The general log file shares its prefix with the protocol and driver files, so those
            // two prefixes are excluded explicitly.
            Assert.Contains(files, f => f.StartsWith("ODX_CommLib_") && !f.StartsWith("ODX_CommLib_Protocol_") && !f.StartsWith("ODX_CommLib_Driver_"));
            Assert.Contains(files, f => f.StartsWith("ODX_CommLib_Protocol_"));
            Assert.Contains(files, f => f.StartsWith("ODX_CommLib_Driver_"));
        }

        [Fact]
        public void Database_LoadsFromFileAndFromXmlWithComParamSpecHandler()
        {
            using (ODXCommSystem sys = new ODXCommSystem(NewLogDir(), 65536, 2, 2))
            {
                ODXDatabase db = sys.addDatabase("file", OdxFile);
                // A clean load leaves ReadResult.Errors empty rather than null.
                Assert.Empty(db.ReadResult.Errors);

                XmlDocument doc = new XmlDocument();
                doc.Load(OdxFile);
                string requested = null;
                // Loaded from an XmlDocument, the database has "memory" as its source. Each
                // referenced document comes through the delegate, which receives the reference,
                // returns the loaded spec and reports a source text through the out parameter.
                ODXDatabase db2 = sys.addDatabase("xml", doc, "memory", delegate(string docRef, out string sourceInfo)
                {
                    requested = docRef;
                    sourceInfo = docRef;
                    XmlDocument spec = new XmlDocument();
                    spec.Load(Path.Combine(DataDir, docRef + ".odx-c"));
                    return spec;
                });
                Assert.Empty(db2.ReadResult.Errors);
                Assert.Equal("TestSpec", requested);
                // Both databases stay registered under their own names; the names are sorted
                // before comparing.
                Assert.Equal(new[] { "file", "xml" }, sys.getDatabaseNames().OrderBy(n => n));
            }
        }

        [Fact]
        public void Database_ReportsErrorsOfFaultyElements()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(OdxFile);
            // a DOP reference that leads nowhere and a service without its request
            XmlNode dopRef = doc.SelectSingleNode("//STRUCTURE[@ID='S_State']//DOP-REF");
            // The DOP reference inside S_State now points to an ID that does not exist.
            dopRef.Attributes["ID-REF"].Value = "DOP_Missing";
            XmlNode reqRef = doc.SelectSingleNode("//DIAG-SERVICE[@ID='DS_ReadEntries']/REQUEST-REF");
            reqRef.Attributes["ID-REF"].Value = "RQ_Missing";
            using (ODXCommSystem sys = new ODXCommSystem(NewLogDir(), 65536, 2, 2))
            {
                ODXDatabase db = sys.addDatabase("bad", doc, "memory", delegate(string docRef, out string sourceInfo)
                {
                    sourceInfo = docRef;
                    XmlDocument spec = new XmlDocument();
                    spec.Load(Path.Combine(DataDir, docRef + ".odx-c"));
                    return spec;
                });
                // Loading does not throw. Errors collect in ReadResult, and one of them names the
                // structure whose DOP reference is broken.
                Assert.Contains(db.ReadResult.Errors, e => e.Contains("S_State"));
                // The unavailable service is listed as layer and service short name joined by a
                // dot.
                Assert.Contains("Heater.ReadEntries", db.ReadResult.UnavailableServices);
                // A database with errors is still added and can be fetched by its name.
                Assert.NotNull(sys.getDatabase("bad"));
            }
        }
    }
}
