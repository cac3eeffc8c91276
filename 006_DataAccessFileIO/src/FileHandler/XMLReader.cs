/*
 * Deserializes a ParameterCollection straight from an XML file with XmlSerializer and returns it
 * from ReadDataFromFile. GetDataTable returns null and GetBase returns an empty string.
 */
using System;
using DataAccess.FileIO.Interfaces;
using System.IO;
using Business.Entities;
using Business.Parameter.Source;
using System.Xml;
using System.Xml.Serialization;


namespace DataAccess.FileIO.FileHandler
{
    public class XMLReader : IFileReader
    {

        #region IFileReader Members

        public object ReadDataFromFile(string fileName)
        {
            var serializer = new XmlSerializer(typeof(ParameterCollection));
            // DTDs are refused and no external resources are resolved while the file is read.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (var reader = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (var xmlReader = XmlReader.Create(reader, settings))
            {
                return serializer.Deserialize(xmlReader);
            }
        }

        public object GetDataTable()
        {
            return null;
        }

        public string GetBase()
        {
            return String.Empty;
        }
        #endregion
    }
}
