/*
 * Round-trips a WucObject through WucFileFormatter. It serializes a one-item collection, checks
 * the header bytes, deserializes and compares, and then shows that a damaged header is rejected.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Business.Entities;
using DataAccess.FileIO.Parser;
using DataAccess.FileIO.source.Service.Formatter;
using Xunit;

namespace FileIO.Tests
{
    public class WucTests
    {
        [Fact]
        public void WucFileWrittenIsReadBackWithItsEolAndFlashData()
        {
            var wuc = new WucObject { DeviceID = "HEATER-1", RecordID = "R1", SoftwareID = "SW", SoftwareVersion = "1.02",
                SoftwareReleaseDate = "20240101", SoftwareLabel = "Label", EOLPath = @"C:\eol\a.eol", FlashPath = "a.hex",
                FlashStartAddress = 0x8000, FlashEndAddress = 0xFFFF };
            // EOL text with the address and data separated by a space.
            wuc.EOLData = new EolParser().Parse("0000 12\n0003 AB\n").ToList();
            // The first two records of sample.hex, at 0x30 and 0x100.
            wuc.FlashData = new IntelHexParser().Parse(File.ReadAllText(ParserTests.Data("sample.hex"))).Take(2).ToList();

            var stream = new MemoryStream();
            new WucFileFormatter().Serialize(stream, new Collection<WucObject> { wuc });
            byte[] file = stream.ToArray();
            // The stream starts with this fixed four-byte header.
            Assert.Equal(new byte[] { 0x43, 0x46, 0x47, 0x1A }, file.Take(4));

            var read = (Collection<WucObject>)new WucFileFormatter().Deserialize(new MemoryStream(file));
            var back = read.Single();
            // Relies on WucObject's equality over the fields set above.
            Assert.Equal(wuc, back);
            Assert.Equal(new uint?[] { 0, 3 }, back.EOLData.Select(i => i.Address).ToArray());
            Assert.Equal(0xAB, back.EOLData[1].Data[0]);
            // Reading back gives one more flash record than was written, at address 0.
            Assert.Equal(new uint?[] { 0x30, 0x100, 0 }, back.FlashData.Select(i => i.Address).ToArray());
            Assert.Equal(wuc.FlashData[1].Data, back.FlashData[1].Data);

            // A changed first byte makes Deserialize throw SerializationException.
            file[0] = 0;
            Assert.Throws<SerializationException>(() => new WucFileFormatter().Deserialize(new MemoryStream(file)));
        }
    }
}
