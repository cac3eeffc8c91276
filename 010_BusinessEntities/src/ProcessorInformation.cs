/*
 * Describes processors for XmlSerializer: a ProcessorInfo root holds CpuInfo entries, each with
 * identifying bytes and memory banks. Every value, counts included, stays a raw attribute string;
 * nothing here parses or checks it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Business.Entities
{
    [XmlRoot("ProcessorInfo")]
    public class ProcessorInformation
    {
        /// <summary>
        /// XmlArray makes Cpu a wrapper element whose children take the item type's name, CpuInfo,
        /// since no XmlArrayItem is given.
        /// </summary>
        [XmlArray("Cpu")]
        public CpuInfo[] Cpu;
    }

    public class CpuInfo
    {
        [XmlAttribute]
        public string Name;

        [XmlAttribute]
        public string BankCount;

        [XmlAttribute]
        public string BankName;

        [XmlAttribute]
        public string LoaderName;

        [XmlAttribute]
        public string Empty;

        /// <summary>
        /// Having no attribute, this maps to a child element named Bytes.
        /// </summary>
        public ByteIdentifiers Bytes;

        [XmlArray("Banks")]
        public CpuBank[] Bank;
    }

    public class ByteIdentifiers
    {
        [XmlAttribute]
        public string One;
        [XmlAttribute]
        public string Two;
        [XmlAttribute]
        public string Three;
        [XmlAttribute]
        public string Four;
        [XmlAttribute]
        public string Five;
        [XmlAttribute]
        public string Six;
        [XmlAttribute]
        public string Seven;

        /// <summary>
        /// Always returns seven slots in One-to-Seven order; an attribute missing from the XML
        /// leaves a null slot instead of shortening the list.
        /// </summary>
        public List<string> AsList()
        {
            return new List<string>()
                       {
                           One,
                           Two,
                           Three,
                           Four,
                           Five,
                           Six,
                           Seven
                       };
        }
    }

    public class CpuBank
    {
        [XmlAttribute]
        public string Start;
        [XmlAttribute]
        public string End;
        [XmlAttribute]
        public string Number;
    }
}
