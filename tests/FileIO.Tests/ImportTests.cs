/*
 * Checks the CSV and Excel importers. CSV imports run through Import, which returns the importer's
 * data as a dictionary keyed by the hash of each entry's location and name. A bad line is skipped
 * when no errorLine handler is attached. Otherwise it raises errorLine and waits for
 * ErrorLineReset to mend it, skip it or abort the import. The first test also feeds the result to
 * the Converter to get a ParameterCollection, and the Excel test builds a workbook with EPPlus and
 * reads it back.
 */
using System.Collections.Generic;
using System.Linq;
using Business.Entities;
using Business.Parameter.Source;
using System.IO;
using System.Threading.Tasks;
using DataAccess.FileIO.FileHandler;
using DataAccess.FileIO.Interfaces;
using OfficeOpenXml;
using Xunit;

namespace FileIO.Tests
{
    public class ImportTests
    {
        private static Dictionary<int, Dictionary<string, string>> Import(CSVImport import, string file)
        {
            // On a thread of its own: a import that waits for an answer forever fails here, not hangs.
            var task = Task.Run(() => import.ImportDataFromFile(file));
            // Waits at most five seconds. A task that faults makes Wait throw, which fails the
            // test as well.
            Assert.True(task.Wait(5000), "the import hangs");
            // GetImportData is reached through IFileImport; for an aborted import it returns null.
            return (Dictionary<int, Dictionary<string, string>>)((IFileImport)import).GetImportData();
        }

        [Fact]
        public void CsvPairsEachLineWithTheHeaderSkipsBadLinesAndBecomesAParameterSet()
        {
            // No errorLine handler is attached, so both bad lines of params.csv are left out.
            var data = Import(new CSVImport(), ParserTests.Data("params.csv"));

            Assert.Equal(3, data.Count);
            // Keys are the hash of "location_name", and the Value column comes through as text.
            Assert.Equal("7", data["RAM_ucRam".GetHashCode()]["Value"]);

            // ChecksumPattern names the checksum entry. The resulting set lists the three
            // parameters in this order, with their address and minimum.
            var set = (ParameterCollection)new Converter(eImportSource.CSV) { ChecksumPattern = "ucChecksum" }.StartConvertion(data);
            Assert.Equal(new[] { "ucVoltage", "ucFlags", "ucRam" }, set.Attribute.Select(a => a.Name).ToArray());
            Assert.Equal(16, set.Attribute[0].Address);
            Assert.Equal("-128", set.Attribute[2].Min);
        }

        [Fact]
        public void CsvAsksForABadLineUntilItIsMendedOrTheImportIsAborted()
        {
            var import = new CSVImport();
            // One answer per bad line: the first line is skipped and the second is replaced by a
            // mended line. A third request would empty the queue and throw.
            var answers = new Queue<string>(new[] { "skip", "ucFlags.0;EEPROM;17;0/1;1" });
            import.errorLine += (s, e) =>
            {
                string answer = answers.Dequeue();
                import.ErrorLineReset(answer != "skip", answer);
            };
            var data = Import(import, ParserTests.Data("params.csv"));
            // Three good lines plus the mended one.
            Assert.Equal(4, data.Count);
            Assert.Equal("1", data["EEPROM_ucFlags.0".GetHashCode()]["Value"]);

            var aborted = new CSVImport();
            // false with null aborts the import, and its data is then null.
            aborted.errorLine += (s, e) => aborted.ErrorLineReset(false, null);
            Assert.Null(Import(aborted, ParserTests.Data("params.csv")));

            string empty = Path.GetTempFileName();
            // An empty file gives an empty dictionary, not null.
            Assert.Empty(Import(new CSVImport(), empty));
            File.Delete(empty);
        }

        [Fact]
        public void CsvImportsAgainAfterAnAbortedImport()
        {
            var import = new CSVImport();
            // answer is null at first, so the first import aborts; the same importer is then run
            // again.
            string answer = null;
            import.errorLine += (s, e) => import.ErrorLineReset(answer != null, answer);
            Assert.Null(Import(import, ParserTests.Data("params.csv")));

            answer = "ucFlags.0;EEPROM;17;0/1;1";
            var data = Import(import, ParserTests.Data("params.csv"));
            // Both bad lines get the same mended text, so they share one key and the count is
            // still four.
            Assert.Equal(4, data.Count);
            Assert.Equal("1", data["EEPROM_ucFlags.0".GetHashCode()]["Value"]);
        }

        [Fact]
        public void ExcelListsTheSheetsAndReadsTheEepromSheet()
        {
            string file = Path.Combine(Path.GetTempPath(), "FileIO.Tests.xlsx");
            using (var package = new ExcelPackage())
            {
                package.Workbook.Worksheets.Add("Info");
                var sheet = package.Workbook.Worksheets.Add("EEPROM");
                sheet.Cells["A1"].Value = "Address";
                sheet.Cells["B1"].Value = "Value";
                sheet.Cells["A2"].Value = "0000";
                sheet.Cells["B2"].Value = "12";
                sheet.Cells["A3"].Value = "0001";
                sheet.Cells["B3"].Value = "AB";
                package.SaveAs(new FileInfo(file));
            }

            // Sheet names come back in workbook order, each with "$" appended.
            Assert.Equal(new[] { "Info$", "EEPROM$" }, ExcelSheetImport.GetExcelSheetNames(file));
            IFileImport import = new ExcelImport();
            import.ImportDataFromFile(file, null);
            var rows = (List<string[]>)import.GetImportData();
            Assert.Equal(new[] { new[] { "0000", "12" }, new[] { "0001", "AB" } }, rows);
            File.Delete(file);
        }
    }
}
