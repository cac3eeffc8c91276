/*
 * Checks the Intel HEX, S-record and EOL parsers, plus the factory that picks a parser and the
 * file handler that writes through one. Each parser turns file text into a list of records with
 * type, address, data, a validity flag and extra text. CreateFileFormat turns records back into
 * text, and the Intel HEX version repacks the data into records of a given length. Sample files
 * are read through Data from FileIO.Data beside the test assembly; the other test classes use Data
 * as well.
 */
using System.IO;
using System.Linq;
using Business.Entities;
using Business.Entities.FileIO;
using DataAccess.FileIO;
using DataAccess.FileIO.Parser;
using Xunit;

namespace FileIO.Tests
{
    public class ParserTests
    {
        internal static string Data(string name)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(ParserTests).Assembly.Location), "FileIO.Data", name);
        }

        [Fact]
        public void IntelHexParsesRecordsAndRepacksThemIntoFixedLengthRecords()
        {
            // These are the five records of sample.hex in file order; the fourth is flagged as not
            // valid.
            var items = new IntelHexParser().Parse(File.ReadAllText(Data("sample.hex"))).ToList();

            Assert.Equal(new[] { FileRecordType.StartOfDataSection, FileRecordType.StartOfDataSection,
                FileRecordType.ExtendedLinearAddress, FileRecordType.StartOfDataSection, FileRecordType.EndOfFile },
                items.Select(i => i.FileRecordType).ToArray());
            Assert.Equal(0x100u, items[1].Address);
            Assert.Equal(16, items[1].Data.Length);
            Assert.Equal(new[] { true, true, true, false, true }, items.Select(i => i.IsDataValid));

            // Three bytes at 0x30 and three at 0x33, so the data is contiguous.
            var two = new IntelHexParser().Parse(":0300300002337A1E\n:03003300AABBCC45");
            // Repacked into 4-byte records: 02 33 7A AA at 0x30, then BB CC padded with 0xFF at
            // 0x34, then an end-of-file record. Each record's last byte is the two's complement of
            // the sum of the others: 0x04+0x30+0x02+0x33+0x7A+0xAA = 0x18D, giving 0x73.
            string written = new IntelHexParser().CreateFileFormat(two, 4);
            Assert.Equal(string.Join("", new[] { ":0400300002337AAA73", ":04003400BBCCFFFF43", ":00000001FF" }
                .Select(l => l + System.Environment.NewLine)), written);
        }

        [Fact]
        public void IntelHexRepackedPastTheFirst64KGetsASegmentAddressRecordAlsoForTheLastShortRecord()
        {
            // A full record at 0xFFF0, followed by two bytes at address 0.
            var items = new IntelHexParser().Parse(":10FFF000000102030405060708090A0B0C0D0E0F89\n:020000001011DD");
            string written = new IntelHexParser().CreateFileFormat(items, 16);
            // The two bytes land in a new 16-byte record behind an extended segment address record
            // for 0x1000, which sets base 0x10000. They are padded with 0xFF even though the
            // record is the last one.
            Assert.Equal(string.Join("", new[] { ":10FFF000000102030405060708090A0B0C0D0E0F89", ":020000021000EC",
                ":100000001011FFFFFFFFFFFFFFFFFFFFFFFFFFFFDD", ":00000001FF" }.Select(l => l + System.Environment.NewLine)), written);
        }

        [Fact]
        public void SRecordKeepsDataRecordsAndItsOwnOutputReadsBack()
        {
            var parser = new SRecordParser();
            // Only the S1 and S3 data records of sample.s19 are kept.
            var items = parser.Parse(File.ReadAllText(Data("sample.s19"))).ToList();

            Assert.Equal(new[] { FileRecordType.S1, FileRecordType.S3 }, items.Select(i => i.FileRecordType).ToArray());
            Assert.All(items, i => Assert.True(i.IsDataValid));
            Assert.Equal(0x1000u, items[1].Address);

            string written = parser.CreateFileFormat(items, 0);
            // 0x0D counts four address bytes, eight data bytes and the checksum. 0xBE is the ones'
            // complement of the byte sum 0x41.
            Assert.Contains("S30D000010000102030405060708BE", written);
            // Reparsing the written text gives back the same addresses and data, all valid.
            var back = new SRecordParser().Parse(written).ToList();
            Assert.Equal(items.Select(i => i.Address), back.Select(i => i.Address));
            Assert.Equal(items.Select(i => i.Data), back.Select(i => i.Data));
            Assert.All(back, i => Assert.True(i.IsDataValid));
        }

        [Fact]
        public void EolReadsAddressDataCommentLinesAndWritesThem()
        {
            var items = new EolParser().Parse(File.ReadAllText(Data("sample.eol"))).ToList();

            // A line that holds only a comment becomes a record holding just that text.
            Assert.Equal("; header comment", items[0].AdditionalInformation);
            Assert.Equal(0u, items[1].Address);
            Assert.Equal(new byte[] { 0x12 }, items[1].Data);
            Assert.Equal("first byte", items[1].AdditionalInformation);
            // Single also asserts that address 5 occurs exactly once.
            var five = items.Single(i => i.Address == 5);
            Assert.Equal(0xFF, five.Data[0]);
            // This line is kept as a comment rather than read as data, and the last record has no
            // address.
            Assert.Equal(";ZZ 01", items[items.Count - 2].AdditionalInformation);
            Assert.Null(items.Last().Address);

            // Each line is the address as four hex digits, a tab, the data, a tab, and then the
            // comment after a space. A record without a comment still ends with its tab.
            string written = new EolParser().CreateFileFormat(items.Take(3));
            Assert.Equal("; header comment\r\n0000\t12\t first byte\r\n0002\tAB\t\r\n".Replace("\r\n", System.Environment.NewLine), written);
        }

        [Fact]
        public void FactoryPicksTheParserAndTheFileHandlerWritesThroughIt()
        {
            Assert.IsType<SRecordParser>(BinaryFileParserFactory.GetParserObject(FileFormat.SRecord));
            Assert.IsType<IntelHexParser>(BinaryFileParserFactory.GetParserObject(FileFormat.IntelHex));
            // A format with no parser gives null.
            Assert.Null(BinaryFileParserFactory.GetParserObject(FileFormat.WucAsi));

            var items = new EolParser().Parse(File.ReadAllText(Data("sample.eol"))).ToList();
            string file = Path.GetTempFileName();
            // The handler's EOL output matches CreateFileFormat exactly.
            new FileIOHandler().WriteFile(file, FileFormat.EOL, items);
            Assert.Equal(new EolParser().CreateFileFormat(items), File.ReadAllText(file));
            File.Delete(file);
        }
    }
}
