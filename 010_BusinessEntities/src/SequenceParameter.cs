/*
 * Holds one sequence step's raw telegram bytes and flags. XmlSerializer writes Data as an array
 * element and the flags as attributes, while Tag is left out of the XML.
 */
using System;
using System.Xml.Serialization;

namespace Business.Entities
{
    [Serializable()]
    public class SequenceParameter
    {
        private byte[] _data;
        private int _tag;
        private bool _useSam;
        /// <summary>
        /// New parameters start active, and an XML load without this attribute keeps that default.
        /// </summary>
        private bool _isActive = true;

        public SequenceParameter()
        {
            // Tag is seeded from the hash code, so a loaded object gets a fresh tag, not the saved
            // one.
            _tag = this.GetHashCode();
        }

        [XmlArray()]
        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        [XmlAttribute()]
        public bool UseSam
        {
            get { return _useSam; }
            set { _useSam = value; }
        }

        [XmlAttribute()]
        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        [XmlIgnore()]
        public int Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
    }
}
