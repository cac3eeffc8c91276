/*
 * Describes the program's file output: binary records in a chosen format, appended protocol log
 * entries, and the local database, which can be written and read back.
 */
using System.Collections.Generic;
using Business.Entities;
using Business.Entities.FileIO;

namespace DataAccess.FileIO
{
    /// <summary>
    /// Writes the program's files.
    /// </summary>
    public interface IFileIO
    {
        void WriteFile(string fileName, FileFormat fileFormat, List<FileContentTransferObject> content);

        void WriteProcolFile(string fileName, LogEntry logEntry);

        Business.Entities.Datenbank.LocalDB ReadLocalDatabaseFile(string fileName);

        void WriteLocalDatabaseFile(string fileName, Business.Entities.Datenbank.LocalDB localDB);
    }
}
