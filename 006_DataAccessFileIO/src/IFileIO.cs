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
    }
}
