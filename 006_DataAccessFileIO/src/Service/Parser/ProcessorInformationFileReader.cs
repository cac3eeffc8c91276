/*
 * Loads the processor list by deserializing an XML file into a ProcessorInformation object. The
 * path is fixed at construction, and the file is opened read-only on each ReadXmlDataFile call.
 */
using System.IO;
using System.Xml.Serialization;
using Business.Entities;

namespace DataAccess.FileIO.Service.Parser
{
    /// <summary>
    /// Reads the processor list (root ProcessorInfo) from an XML file.
    /// </summary>
    public class ProcessorInformationFileReader
    {
        private readonly string _path;

        public ProcessorInformationFileReader(string path)
        {
            _path = path;
        }

        public ProcessorInformation ReadXmlDataFile()
        {
            var xmlSerializer = new XmlSerializer(typeof(ProcessorInformation));
            // FileMode.Open throws if the file is missing. The using block closes the stream even
            // when deserialization fails.
            using (FileStream fileStream = new FileStream(_path, FileMode.Open, FileAccess.Read))
            {
                return (ProcessorInformation)xmlSerializer.Deserialize(fileStream);
            }
        }
    }
}
