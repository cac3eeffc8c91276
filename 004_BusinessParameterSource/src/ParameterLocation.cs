/*
 * Describes a parameter memory location: ROM and RAM writing, checksum, read-only state, a name,
 * colour bytes and a start address. By default it writes to RAM only, uses a checksum, is
 * writable, has each colour byte at 250 and has a StartAddress of -1.
 */
using System.Xml.Serialization;
using System;
namespace Business.Parameter.Source
{
	[Serializable]
    public class ParameterLocation
    {
        public ParameterLocation()
        {
			R = 250;
            G = 250;
            B = 250;
            WriteInRom = false;
            WriteInRam = true;
            HasChecksum = true;
            ReadOnly = false;
            StartAddress = -1;
        }

        /// <summary>
        /// The XML attribute names differ from the property names, such as Rom for WriteInRom and
        /// Red for R, so files must use the attribute names.
        /// </summary>
        [XmlAttribute("Rom")]
        public bool WriteInRom { get; set; }

        [XmlAttribute("Ram")]
        public bool WriteInRam { get; set; }

        [XmlAttribute("Checksum")]
        public bool HasChecksum { get; set; }

        [XmlAttribute("ReadOnly")]
        public bool ReadOnly { get; set; }

        [XmlAttribute("LocationName")]
        public string LocationName { get; set; }

        [XmlAttribute("Red")]
        public byte R { get; set; }

        [XmlAttribute("Green")]
        public byte G { get; set; }

        [XmlAttribute("Blue")]
        public byte B { get; set; }

        [XmlAttribute("StartAddress")]
        public int StartAddress { get; set; }
    }
}
