/*
 * Builds an Excel workbook in memory with EPPlus and reads it through WBusFileIOHandler. The
 * SAM/MAB flags and the component defaults it yields are stored in the shared data provider.
 * DeviceComponent is then shown to take its default time from that configuration. A workbook
 * without the expected sheets must give no entries.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using Protocol.WBUS;
using Xunit;

namespace WBusData.Tests
{
    public class ConfigurationTests
    {
        /// <summary>a configuration workbook as the tool reads it: components on sheet 5, SAM/MAB flags on sheet 6</summary>
        private static MemoryStream Workbook()
        {
            // The package is disposed once its bytes are copied, and each call returns a new
            // stream at position 0, so each reader gets a fresh one.
            using (var package = new ExcelPackage())
            {
                // Six sheets are created so that indexes 5 and 6 exist.
                for (int i = 1; i <= 6; i++)
                    package.Workbook.Worksheets.Add("Sheet" + i);
                ExcelWorksheet components = package.Workbook.Worksheets[5];
                // A header row, then two components, the second with a time that is not a number.
                object[,] c = { { "Komponente", "Wert", "Einheit", "Zeit" }, { "Brennermotor", "40", "%", "12" }, { "Gluehstift", "33", "%", "abc" } };
                for (int r = 0; r < 3; r++)
                    for (int k = 0; k < 4; k++)
                        components.Cells[r + 1, k + 1].Value = c[r, k];
                ExcelWorksheet flags = package.Workbook.Worksheets[6];
                // The flags mix cases and types ("TRUE", "false" and a bool true), and all of them
                // must read as the right booleans.
                object[,] f = { { "Heizgeraet", "SAM", "MAB" }, { "THERMO40", "TRUE", "false" }, { "AIR2D", "false", true } };
                for (int r = 0; r < 3; r++)
                    for (int k = 0; k < 3; k++)
                        flags.Cells[r + 1, k + 1].Value = f[r, k];
                return new MemoryStream(package.GetAsByteArray());
            }
        }

        [Fact]
        public void ExcelConfiguration_SamMabFlagsAndComponentDefaults_AreReadAndStored()
        {
            var handler = new WBusFileIOHandler();
            var flags = handler.ReadSAMMABConfiguration(Workbook()).Cast<SAMMABContainer>().ToList();
            // The header row is skipped, and the flags come back as booleans in sheet order.
            Assert.Equal(new[] { "THERMO40:True:False", "AIR2D:False:True" }, flags.Select(x => x.HeaterName + ":" + x.SAM + ":" + x.MAB));

            var components = handler.ReadComponentTestConfiguratin(Workbook()).Cast<ComponentConfiguration>().ToList();
            // The values are kept as text, including the time "abc".
            Assert.Equal(new[] { "Brennermotor 40 % 12", "Gluehstift 33 % abc" }, components.Select(x => string.Join(" ", x.ComponentName, x.Value, x.Unit, x.Time)));

            var provider = new WBusParameterDataProvider().Instance;
            provider.InsertSAMMABConfiguration(flags);
            provider.InsertComponentTestConfiguration(components);
            Assert.Equal(2, provider.GetSAMMABConfiguration().Count());
            // a component takes its default time from the configuration, or 5 s where it has none that reads
            Assert.Equal(12, new DeviceComponent("Brennermotor").Time);
            Assert.Equal(5, new DeviceComponent("Gluehstift").Time);
            // The component configuration is cleared, so later tests that build components do not
            // inherit these defaults.
            provider.InsertComponentTestConfiguration(new List<ComponentConfiguration>());
        }

        [Fact]
        public void ExcelConfiguration_AWorkbookWithoutTheSheets_GivesNoEntries()
        {
            var handler = new WBusFileIOHandler();
            using (var package = new ExcelPackage())
            {
                package.Workbook.Worksheets.Add("Only");
                var stream = new MemoryStream(package.GetAsByteArray());
                // A workbook with only one sheet gives an empty result rather than an error.
                Assert.Empty(handler.ReadSAMMABConfiguration(stream));
            }
        }
    }
}
