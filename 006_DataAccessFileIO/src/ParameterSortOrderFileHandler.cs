/*
 * Deserializes a ParameterSortOrderFile from XML text, returning null on any failure.
 */
using System.IO;
using System.Xml.Serialization;
using Business.Entities;

namespace DataAccess.FileIO
{
    public class ParameterSortOrderFileHandler
    {
        public static ParameterSortOrderFile ReadFromFile(string resource)
        {
            try
            {
                var xmlSerializer = new XmlSerializer(typeof(ParameterSortOrderFile));
                // The argument is the XML content itself, not a file path; a null string throws
                // inside the try and so also gives null.
                using (TextReader reader = new StringReader(resource))
                {
                    return (ParameterSortOrderFile)xmlSerializer.Deserialize(reader);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
