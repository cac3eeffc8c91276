/*
 * Drives the parameter converter from a row table to a ParameterCollection and checks the result:
 * attribute grouping, bit fields, arrays, ranges, checksum typing and memory locations. It then
 * checks an XML round trip, value transfer from another attribute list, the data-type helpers and
 * configurator naming. The rows are a dictionary keyed by row number whose values map column names
 * to cell strings. One collection is reused throughout, so later asserts see the values written by
 * the earlier transfer.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Business.Entities;
using Business.Parameter;
using Business.Parameter.Source;
using Xunit;

namespace Business.Tests
{
    public class ParameterSourceTests
    {
        /// <summary>
        /// Each row string is split on ';' into Name, Location, Address, DataType and Value; keys
        /// run from 0 because rows.Count is read before each Add.
        /// </summary>
        static Dictionary<int, Dictionary<string, string>> CsvRows()
        {
            var rows = new Dictionary<int, Dictionary<string, string>>();
            foreach (var r in new[]
            {
                "ucMotorVoltageDrop;EEPROM;16;0..255;5", "ucFlags.0;EEPROM;17;0/1;1", "ucFlags.1;EEPROM;17;0/1;0",
                "ucFlags.2;EEPROM;17;0/1;1", "ausPos[0];EEPROM;18;0..65535;100", "ausPos[1];EEPROM;20;0..65535;200",
                "ucChecksum;EEPROM;22;0..255;0", "ucRamValue;RAM;4;-128..127;7", "asTemp[0];RAM;5;-32768..+32767;-5",
                "asTemp[1];RAM;7;-32768..+32767;5", "alTime[0];RAM;9;-2147483648..+2147483647;1", "alTime[1];RAM;13;-2147483648..+2147483647;2",
            })
            {
                var c = r.Split(';');
                rows.Add(rows.Count, new Dictionary<string, string> { { "Name", c[0] }, { "Location", c[1] }, { "Address", c[2] }, { "DataType", c[3] }, { "Value", c[4] } });
            }
            return rows;
        }

        [Fact]
        public void CsvListBecomesParameterSetThatIsSavedTransferredAndConfigured()
        {
            // ChecksumPattern names the attribute that ends up typed as CHECKSUM, as asserted
            // below.
            var set = (ParameterCollection)new Converter(eImportSource.CSV) { ChecksumPattern = "ucChecksum" }.StartConvertion(CsvRows());

            // Twelve rows collapse into seven attributes in first-appearance order: ucFlags.0 to
            // .2 become one bit field, ausPos[0] and ausPos[1] one array.
            Assert.Equal(new[] { "ucMotorVoltageDrop", "ucFlags", "ausPos", "ucChecksum", "ucRamValue", "asTemp", "alTime" }, set.Attribute.Select(a => a.Name));
            var flags = set.Attribute[1];
            Assert.Equal(3, flags.Bitmask);
            // Value 5 is binary 101: bits 0 and 2 come from the rows with value 1, bit 1 from the
            // row with 0.
            Assert.Equal("5", flags.Value);
            var positions = set.Attribute[2];
            Assert.Equal("{100,200}", positions.Value);
            Assert.Equal(new[] { "ausPos[0]", "ausPos[1]" }, positions.SubItems.Select(s => s.Name));
            // Each array element keeps its own row address, 18 and 20, two bytes apart for 16-bit
            // values.
            Assert.Equal(new[] { 18, 20 }, positions.SubItems.Select(s => s.Address));
            Assert.Equal(new[] { 5, 7, 9, 13 }, set.Attribute.Skip(5).SelectMany(a => a.SubItems).Select(s => s.Address)); // signed 16 and 32 bit
            // Max and Min come from the DataType range column, 0..65535 and -128..127.
            Assert.Equal("65535", positions.Max);
            Assert.Equal("-128", set.Attribute[4].Min);
            Assert.Equal(eParameterDataType.CHECKSUM, (eParameterDataType)System.Enum.Parse(typeof(eParameterDataType), set.Attribute[3].DataType));
            // One location per memory, in first-appearance order: EEPROM starting at its lowest
            // address 16, RAM at 4.
            Assert.Equal(new[] { 16, 4 }, set.Location.Select(l => l.StartAddress));

            // Saved and read back as the .parset XML document.
            var xml = new XmlSerializer(typeof(ParameterCollection));
            var text = new StringWriter();
            xml.Serialize(text, set);
            var read = (ParameterCollection)xml.Deserialize(new StringReader(text.ToString()));
            Assert.Equal("{100,200}", read.Attribute[2].Value);
            // The configurator survives the round trip and still names ucMotorVoltageDrop as the
            // supply voltage drop.
            Assert.Equal("ucMotorVoltageDrop", read.Configurator.Voltage.SupplyVoltageDropByMotor);

            // Values of another list: scalars by name and location, bitmask fields by bit.
            var source = new List<ParameterAttribute>
            {
                new ParameterAttribute { Name = "ucMotorVoltageDrop", Location = "eeprom", Value = "9" },
                new ParameterAttribute { Name = "ucFlags.1", Location = "EEPROM", Value = "1" },
            };
            // With false the values are taken over; the location match ignores case, eeprom
            // against EEPROM.
            new Converter().StartConvertion(source, set.Attribute, false, eConvert.Active);
            Assert.Equal("9", set.Attribute[0].Value);
            // Setting ucFlags.1 to 1 leaves the field at 2, only bit 1 set, not 5 plus 2; sub-item
            // 1 reads 1.
            Assert.Equal("2", flags.Value);
            Assert.Equal("1", flags.SubItems[1].Value);
            source[0].Value = "3";
            // With true the new value 3 is not taken over, so ucMotorVoltageDrop keeps 9.
            new Converter().StartConvertion(source, set.Attribute, true, eConvert.Active);
            Assert.Equal("9", set.Attribute[0].Value);

            // The range string alone picks the type: -32768..+32767 maps to INT16.
            Assert.Equal(eParameterDataType.INT16, ParameterDataType.GetTypeByRange("-32768..+32767"));
            Assert.Equal(4294967295, ParameterDataType.GetMaxValue(ParameterDataType.GetTypeByName("UINT32")));

            var voltage = set.Configurator.Voltage;
            // SetName selects which configurator property SetValueToName writes; here
            // SupplyVoltageMax receives ucVmax.
            voltage.SetName = "SupplyVoltageMax";
            voltage.SetValueToName = "ucVmax";
            Assert.Equal("ucVmax", voltage.SupplyVoltageMax);
        }
    }
}
