/*
 * Loads a semicolon-separated text file into a map. The first line names the columns, and each
 * later row becomes a column-to-value dictionary stored under the hash of its Location_Name key.
 * If nobody listens to errorLine, rows whose field count differs from the header are dropped.
 * Otherwise the import raises errorLine and blocks on an AutoResetEvent until ErrorLineReset
 * answers with a corrected line, a repeat or an abort. So the handler must call ErrorLineReset
 * before returning, or from another thread. GetImportData hands out the map, or null after an
 * abort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Business.Entities;
using DataAccess.FileIO.Interfaces;
using System.Drawing;
using System.Threading;

namespace DataAccess.FileIO.FileHandler
{
    public class CSVImport : IFileImport, IDisposable
    {
        /// <summary>
        /// Keyed by the hash code of "Location_Name", so a second row with the same Location and
        /// Name pair gives the same key and makes Add throw.
        /// </summary>
        private Dictionary<int, Dictionary<string, string>> _importedData;
        /// <summary>
        /// Holds the corrected line from ErrorLineReset. It is emptied before each file line so an
        /// earlier answer is never applied to a later row.
        /// </summary>
        private string dataLine = String.Empty;
        private AutoResetEvent resetEvent = null;
        private bool _aborted = false;


        public event EventHandler<StringEventArgs> errorLine;

        public CSVImport()
        {
            this.resetEvent = new AutoResetEvent(false);
        }

        public void Dispose()
        {
            this.resetEvent.Dispose();
        }

        #region IFileImport Members
        /// <summary>
        /// Imports the data from a CSV file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <exception cref="FileNotFoundException"></exception>
        public void ImportDataFromFile(string fileName, Rectangle? region = null)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException("Selected file could not be found!", fileName);

            _importedData = new Dictionary<int, Dictionary<string, string>>();
            // Cleared on each run so an abort from an earlier import does not stop this one.
            _aborted = false;
            var lineValues = new Dictionary<string, string>();

            //Analyze the header information
            var header = new List<string> { };
            var fileContent = new List<string> { };
            bool isHeader = true;
            int headerCount = 0;
            int lineCount = 0;
            int fileLineCount = 0;

            foreach (var item in File.ReadAllLines(fileName))
            {
                this.dataLine = String.Empty;
                if (isHeader)
                {
                    header = item.Split(";".ToCharArray()).ToList();
                    headerCount = header.Count;
                    isHeader = false;
                }
                else
                {
                    fileContent = item.Split(";".ToCharArray()).ToList();                    
                    fileLineCount = fileContent.Count;

                    // With no subscriber nobody could answer, so the mismatched row is skipped
                    // instead of waiting forever.
                    if (headerCount != fileLineCount && errorLine == null)
                        continue;

                    while (headerCount != fileLineCount)
                    {
                        if (_aborted)
                        {
                            _importedData.Clear();
                            _importedData = null;
                            return;
                        }

                        if (errorLine != null)
                        {
                            errorLine(this, new StringEventArgs(item));
                            // Waits for ErrorLineReset. If the handler already called it
                            // synchronously, the event is still set and this returns at once.
                            this.resetEvent.WaitOne();
                            // An empty answer leaves fileContent unchanged, so the loop raises
                            // errorLine again for the same line. A corrected line that still has
                            // the wrong field count is also reported again.
                            if (!String.IsNullOrEmpty(this.dataLine))
                            {
                                fileContent = this.dataLine.Split(";".ToCharArray()).ToList();
                                fileLineCount = fileContent.Count;
                            }
                        }
                    }

                    // Pairs fields with column names by position. A column name that appears twice
                    // in the header makes Add throw.
                    foreach (var content in fileContent)
                        lineValues.Add(header[lineCount++], content);

                    // The header must contain columns named Location and Name, or this lookup
                    // throws KeyNotFoundException.
                    var key = String.Concat(lineValues["Location"], "_", lineValues["Name"]);
                    _importedData.Add(key.GetHashCode(), DeepCopy<Dictionary<string, string>>.Clone(lineValues));
                    lineValues.Clear();
                    lineCount = 0;
                }
            }
        }

        object IFileImport.GetImportData()
        {
            return _importedData;
        }

        /// <summary>
        /// reset true retries the row with data. reset false with null aborts the import, which
        /// empties and nulls the result. reset false with text clears the answer, so the same line
        /// is reported again. Each branch sets the event to release the waiting import.
        /// </summary>
        public void ErrorLineReset(bool reset, string data)
        {
            if(reset == true)
            {
                this.dataLine = data;
                this.resetEvent.Set();
            }
            else
            {
                if (data == null)
                {
                    this._aborted = true;
                    this.resetEvent.Set();
                }
                else
                {
                    this.dataLine = String.Empty;
                    this.resetEvent.Set();
                }
            }

        }

        #endregion
    }
}
