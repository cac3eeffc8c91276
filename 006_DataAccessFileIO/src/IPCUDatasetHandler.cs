/*
 * Loads an IPCUDataset from XML through one shared instance. It tries a copy under the user
 * application data path before the copy under the application path. A missing file and unreadable
 * XML both give null, so either one makes the second location be tried.
 */
using System.IO;
using System.Xml.Serialization;
using Business.Entities;

namespace DataAccess.FileIO
{
    public class IPCUDatasetHandler
    {
        private IPCUDatasetHandler() { }

        private static IPCUDatasetHandler _instance = new IPCUDatasetHandler();
        public static IPCUDatasetHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Returns null for an empty path, a missing file or XML that fails to deserialize; errors
        /// opening the stream itself, such as denied access, happen outside the try and propagate.
        /// </summary>
        public IPCUDataset ReadFromXml(string fullFilePath)
        {
            if (string.IsNullOrEmpty(fullFilePath) || !File.Exists(fullFilePath))
            {
                return null;
            }

            var xmlSerializer = new XmlSerializer(typeof(IPCUDataset));
            using (FileStream fileStream = new FileStream(fullFilePath, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    return (IPCUDataset)xmlSerializer.Deserialize(fileStream);
                }
                catch
                {
                    return null;
                }
            }
        }

        public IPCUDataset ReadSafelyFromXml(string filename)
        {
            string userPath = Path.Combine(GlobalDataProvider.Instance.UserApplicationDataPath, filename);
            string applicationPath = Path.Combine(GlobalDataProvider.Instance.ApplicationPath, filename);

            IPCUDataset ipcuDataset = IPCUDatasetHandler.Instance.ReadFromXml(userPath);

            if (ipcuDataset == null)
            {
                ipcuDataset = IPCUDatasetHandler.Instance.ReadFromXml(applicationPath);
            }

            return ipcuDataset;
        }
    }
}
