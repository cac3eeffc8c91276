using System;
using System.Collections.Generic;
using System.IO;
using Business.Entities;
using Business.Entities.FileIO;
using DataAccess.FileIO.Parser;

namespace DataAccess.FileIO
{
    /// <summary>
    /// Writes the program's files through the parser of their format.
    /// </summary>
    public class FileIOHandler : IFileIO
    {
        /// <summary>
        /// Writes the records in the given format (S-Record, Intel-HEX, EOL), as they are.
        /// </summary>
        public void WriteFile(string fileName, FileFormat fileFormat, List<FileContentTransferObject> content)
        {
            File.WriteAllText(fileName, BinaryFileParserFactory.GetParserObject(fileFormat).CreateFileFormat(content, 0));
        }

        /// <summary>
        /// Appends the entry to the protocol log: time, protocol type, service name and telegram.
        /// </summary>
        public void WriteProcolFile(string fileName, LogEntry logEntry)
        {
            File.AppendAllText(fileName, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}{3}",
                logEntry.Timestamp, logEntry.ProtocolType, logEntry, Environment.NewLine));
        }

        /// <summary>
        /// Reads the local database (the recorded sessions) written by WriteLocalDatabaseFile.
        /// </summary>
        public Business.Entities.Datenbank.LocalDB ReadLocalDatabaseFile(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
                return (Business.Entities.Datenbank.LocalDB)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
        }

        public void WriteLocalDatabaseFile(string fileName, Business.Entities.Datenbank.LocalDB localDB)
        {
            using (FileStream stream = File.Create(fileName))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, localDB);
        }
    }
}
