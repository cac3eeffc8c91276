using System.Collections.Generic;
using Business.Entities;

namespace DataAccess.FileIO.Parser
{
    /// <summary>
    /// Reads and writes one binary file format (S-Record, Intel-HEX, EOL).
    /// </summary>
    public interface IFileParser
    {
        IEnumerable<FileContentTransferObject> Parse(string unparsedFileContent);

        string CreateFileFormat(IEnumerable<FileContentTransferObject> content, int length);
    }
}
