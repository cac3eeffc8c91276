using System;
using System.Drawing;
using Business.Entities;

namespace DataAccess.FileIO.Interfaces
{
    /// <summary>
    /// Imports a table from a file (CSV, Excel).
    /// </summary>
    public interface IFileImport
    {
        /// <summary>
        /// Raised with a line that does not fit the header.
        /// </summary>
        event EventHandler<StringEventArgs> errorLine;

        void ImportDataFromFile(string fileName, Rectangle? region);

        object GetImportData();
    }
}
