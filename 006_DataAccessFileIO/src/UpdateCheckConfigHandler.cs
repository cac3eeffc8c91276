/*
 * Reads the update check configuration from XML through one shared instance. It prefers a copy in
 * the user application data folder and falls back to the one in the application folder.
 */
using System.IO;
using System.Xml.Serialization;
using Business.Entities;

namespace DataAccess.FileIO
{
    public class UpdateCheckConfigHandler
    {
        private UpdateCheckConfigHandler() { }

        private static UpdateCheckConfigHandler _instance = new UpdateCheckConfigHandler();
        public static UpdateCheckConfigHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// An empty path, a missing file and XML that cannot be deserialized all give null;
        /// failures opening the stream happen outside the try and reach the caller.
        /// </summary>
        public UpdateCheckConfig ReadFromXml(string fullFilePath)
        {
            if (string.IsNullOrEmpty(fullFilePath) || !File.Exists(fullFilePath))
            {
                return null;
            }

            var xmlSerializer = new XmlSerializer(typeof(UpdateCheckConfig));
            using (FileStream fileStream = new FileStream(fullFilePath, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    return (UpdateCheckConfig)xmlSerializer.Deserialize(fileStream);
                }
                catch
                {
                    return null;
                }
            }
        }

        public UpdateCheckConfig ReadSafelyFromXml(string filename)
        {
            string userPath = Path.Combine(GlobalDataProvider.Instance.UserApplicationDataPath, filename);
            string applicationPath = Path.Combine(GlobalDataProvider.Instance.ApplicationPath, filename);

            // A corrupt user copy also gives null here, so the application copy is read in its
            // place; null comes back only when both reads fail.
            UpdateCheckConfig updateCheckConfig = UpdateCheckConfigHandler.Instance.ReadFromXml(userPath);

            if (updateCheckConfig == null)
            {
                updateCheckConfig = UpdateCheckConfigHandler.Instance.ReadFromXml(applicationPath);
            }

            return updateCheckConfig;
        }
    }
}
