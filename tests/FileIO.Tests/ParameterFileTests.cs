/*
 * Reads and writes parameter files. INI-style profiles go through ParameterReader and
 * ParameterWriter, and XML parameter sets through XMLWriter and XMLReader. Several XML
 * configuration files are read through their handlers, and the simulator project file is saved and
 * loaded. Round trips write into temporary files and read them back, comparing the flattened
 * "Location:Name=Value" form that ReadIni builds. The last test catches the error box that
 * LoadProject shows, using a Windows Forms timer that closes any open form.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Business.Entities;
using Business.Parameter.Source;
using DataAccess.FileIO;
using DataAccess.FileIO.FileHandler;
using Xunit;

namespace FileIO.Tests
{
    public class ParameterFileTests
    {
        /// <summary>
        /// Flattens every attribute read from the file to "Location:Name=Value", in the order the
        /// reader returns them.
        /// </summary>
        private static List<string> ReadIni(string file)
        {
            var reader = new ParameterReader();
            reader.ReadDataFromFile(file);
            return ((ParameterCollection)reader.GetDataTable()).Attribute.Select(a => a.Location + ":" + a.Name + "=" + a.Value).ToList();
        }

        [Fact]
        public void IniParametersAreReadByKeyAndSectionAndWrittenBack()
        {
            // The value is split off at the first '=', so B keeps "x=y"; each key carries its
            // section.
            Assert.Equal(new[] { "PROFILE:A=1", "PROFILE:B=x=y", "MOTOR:Speed=10" }, ReadIni(ParserTests.Data("params.cfg")));

            var parameters = new ParameterCollection();
            parameters.Attribute.Add(new ParameterAttribute { Location = "PROFILE", Name = "A", Value = "7" });
            var array = new ParameterAttribute { Location = "PROFILE", Name = "Arr", ArraySize = 2 };
            array.SubItems.Add(new ParameterData { Value = "3" });
            array.SubItems.Add(new ParameterData { Value = "4" });
            parameters.Attribute.Add(array);
            // Bitmask 3 with value 5 (binary 101) is written as three bit keys: Bits.0=1,
            // Bits.1=0, Bits.2=1.
            parameters.Attribute.Add(new ParameterAttribute { Location = "PROFILE", Name = "Bits", Value = "5", Bitmask = 3 });
            parameters.Attribute.Add(new ParameterAttribute { Location = "MOTOR", Name = "Speed", Value = "20" });

            string file = Path.GetTempFileName();
            // The profile is written over a copy of params.cfg, so existing keys are updated in
            // place and new ones are added.
            File.Copy(ParserTests.Data("params.cfg"), file, true);
            new ParameterWriter().WriteProfileToFile(file, parameters);
            // A is updated and B is kept, and the new keys follow in collection order. MOTOR's
            // Speed keeps 10 although the collection says 20, so only the PROFILE section is
            // written.
            Assert.Equal(new[] { "PROFILE:A=7", "PROFILE:B=x=y", "PROFILE:Arr[0]=3", "PROFILE:Arr[1]=4", "PROFILE:Bits.0=1",
                "PROFILE:Bits.1=0", "PROFILE:Bits.2=1", "MOTOR:Speed=10" }, ReadIni(file));
            File.Delete(file);
        }

        [Fact]
        public void UpdateCheckConfigIsReadFromXmlAndAnAbsentFileGivesNull()
        {
            // A valid file gives an object. An absent file and a file that is not XML both give
            // null rather than throwing.
            Assert.NotNull(UpdateCheckConfigHandler.Instance.ReadFromXml(ParserTests.Data("UpdateCheckConfig.xml")));
            Assert.Null(UpdateCheckConfigHandler.Instance.ReadFromXml(ParserTests.Data("absent.xml")));
            Assert.Null(UpdateCheckConfigHandler.Instance.ReadFromXml(ParserTests.Data("params.cfg")));
        }

        [Fact]
        public void XmlParameterFilesAreWrittenAndReadBack()
        {
            var parameters = new ParameterCollection { ProjectName = "Van" };
            parameters.Attribute.Add(new ParameterAttribute { Location = "PROFILE", Name = "A", Value = "7", Address = 4 });
            parameters.Attribute.Add(new ParameterAttribute { Location = "MOTOR", Name = "Speed", Value = "20" });
            string file = Path.GetTempFileName();

            // WriteDataToFile keeps the project name, the order of the attributes and their
            // addresses.
            new XMLWriter().WriteDataToFile(file, parameters);
            var back = (ParameterCollection)new XMLReader().ReadDataFromFile(file);
            Assert.Equal("Van", back.ProjectName);
            Assert.Equal(new[] { "A", "Speed" }, back.Attribute.Select(a => a.Name).ToArray());
            Assert.Equal(4, back.Attribute[0].Address);

            // WriteProfileToFile overwrites the same file with a bare list of attributes, whose
            // root is the default XmlSerializer name for such an array. It leaves out the MOTOR
            // entry.
            new XMLWriter().WriteProfileToFile(file, parameters);
            Assert.Contains("<ArrayOfParameterAttribute", File.ReadAllText(file));
            Assert.DoesNotContain("Speed", File.ReadAllText(file));
            File.Delete(file);
        }

        [Fact]
        public void ConfigurationXmlFilesAreLoaded()
        {
            // Entries keep file order, and Voltage is read as a float.
            IPCUDataset dataset = IPCUDatasetHandler.Instance.ReadFromXml(ParserTests.Data("IPCUDataset.xml"));
            Assert.Equal(new[] { "Van A", "Van B" }, dataset.Entries.Select(e => e.VehicleName).ToArray());
            Assert.Equal(24f, dataset.Entries[1].Voltage);
            Assert.Equal(3, dataset.NumericVersion);

            // ReadFromBinary takes the file's raw bytes. Two bytes that hold no container give
            // null rather than an exception.
            var container = ParameterContainerFileHandler.ReadFromBinary(File.ReadAllBytes(ParserTests.Data("ParameterConfiguration.xml")));
            Assert.Equal(new[] { "°C", "V" }, container.Units.ToArray());
            Assert.Null(ParameterContainerFileHandler.ReadFromBinary(new byte[] { 1, 2 }));

            // ReadFromFile takes the XML text, not a path.
            var sortOrder = ParameterSortOrderFileHandler.ReadFromFile(File.ReadAllText(ParserTests.Data("SortOrder.xml")));
            Assert.Equal(2, sortOrder.parameterEntries.Single(e => e.name == "Voltage").sortId);
            Assert.Equal("Heater", sortOrder.groupEntries.Single().name);
        }

        [Fact]
        public void SimulatorProjectIsSavedAndLoaded()
        {
            string file = Path.GetTempFileName();
            ISimulatorProject project = new SimulatorProject();
            // A list of strings round-trips unchanged.
            project.SaveProject(new List<string> { "service 1", "service 2" }, file);
            Assert.Equal(new List<string> { "service 1", "service 2" }, project.LoadProject(file));
            // a file that holds other types than a project's is not read; the error is shown
            project.SaveProject(new List<object> { new DirectoryInfo(Path.GetTempPath()) }, file);
            // Collects the caption of each form the timer closes.
            var shown = new List<string>();
            // A Windows Forms timer ticks on the message loop that the modal error box runs, so it
            // can close the box and let LoadProject return.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().ToList()) { shown.Add(box.Text); box.Close(); } };
            timer.Start();
            // Once the box is closed, the load fails and gives null.
            Assert.Null(project.LoadProject(file));
            timer.Dispose();
            // Exactly one box was shown, with this caption.
            Assert.Equal(new[] { "Fehler beim Laden des Projekts!" }, shown);
            File.Delete(file);
        }
    }
}
