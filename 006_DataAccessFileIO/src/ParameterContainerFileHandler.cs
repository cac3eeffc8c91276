/*
 * Deserializes a ParameterContainerFile from XML held in a byte array, returning null on any
 * failure.
 */
using System.IO;
using System.Xml.Serialization;
using Business.Entities;

namespace DataAccess.FileIO
{
    public class ParameterContainerFileHandler
    {
        public static ParameterContainerFile ReadFromBinary(byte[] data)
        {
            try
            {
                var xmlSerializer = new XmlSerializer(typeof(ParameterContainerFile));
                // A null array makes the MemoryStream constructor throw inside the try, so the
                // catch turns that into null as well.
                using (MemoryStream reader = new MemoryStream(data))
                {
                    return (ParameterContainerFile)xmlSerializer.Deserialize(reader);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
