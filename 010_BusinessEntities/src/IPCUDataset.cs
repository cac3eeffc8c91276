/*
 * XML-serialized container for a list of IPCUInfo entries and a version string. It also exposes a
 * numeric version parsed from the part after the dot and cached on first read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Business.Entities;

namespace Business.Entities
{
    /// The IPCUDataset serves as a container for remote voltage records.
    [XmlRoot("IPCUDataset")]
    [XmlInclude(typeof(IPCUInfo))]
    public class IPCUDataset
    {
        /// Constructs the IPCUDataset
        public IPCUDataset()
        {
        }

        /// <summary>
        /// Cache for NumericVersion; null until that property is first read.
        /// </summary>
        private int? numericVersion;

        /// Gets the numeric version
        [XmlIgnore]
        public int NumericVersion
        {
            get
            {
                // Parsed only once, so later changes to Version are not reflected in the cached
                // number.
                if (!this.numericVersion.HasValue)
                {
                    this.numericVersion = ParseNumericVersion(this.Version);
                }
                return this.numericVersion.Value;
            }
        }

        /// <summary>
        /// Accepts exactly two dot-separated parts and returns the second as an integer: "1.7"
        /// gives 7, while "3", "1.2.3" and "1.x" each give -1.
        /// </summary>
        public static int ParseNumericVersion(string version)
        {
            // A null version throws here, because Split is called on it directly.
            string[] splitted = version.Split(new char[]{'.'});
            if (splitted.Length == 2)
            {
                int result;
                if (Int32.TryParse(splitted[1], out result))
                {
                    return result;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// Contains all voltage records.
        [XmlArray("IPCUArray"), XmlArrayItem("IPCUEntry")]
        public List<IPCUInfo> Entries;

        /// Contains the Version of the dataset.
        [XmlElement]
        public string Version;
    }
}
