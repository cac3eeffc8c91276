/*
 * Reads the worksheet named EEPROM of an Excel workbook into a list of string arrays, one per data
 * row, with every cell turned into text. It first queries the sheet through the Jet OLE DB
 * provider. On any exception it falls back to ExcelSheetImport.ReadSheet, which leaves out the
 * header row as Jet does and yields null when the sheet is missing, empty or unreadable.
 * GetImportData returns that list as it stands, so callers must be ready for null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using DataAccess.FileIO.Interfaces;
using System.Drawing;
using Business.Entities;

namespace DataAccess.FileIO.FileHandler
{
    /// <summary>
    /// Reads the EEPROM sheet of an excel file.
    /// </summary>
    public class ExcelImport : IFileImport
    {
        private List<String[]> _importedData = null;

        #region IFileImport Members
        public event EventHandler<StringEventArgs> errorLine;


        /// <summary>
        /// Imports the data from excel file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void ImportDataFromFile(string fileName, Rectangle? region)
        {
            OleDbConnection excelConn = null;
            DataTable excelSheets = null;
            DataSet dataTableInfo = null;
            string strExcelSheet = string.Empty;

            try
            {
                // Define connection-string for Jet engine
                var connBuilder = new OleDbConnectionStringBuilder();
                connBuilder.Provider = "Microsoft.Jet.OLEDB.4.0";
                connBuilder.DataSource = fileName;
                connBuilder["Extended Properties"] = "Excel 8.0";
                string connString = connBuilder.ConnectionString;
                excelConn = new OleDbConnection(connString);

                // Jet addresses a worksheet by its name followed by '$'; only the sheet called
                // EEPROM is read.
                String strQuery = "SELECT * FROM [EEPROM$]";
                OleDbCommand cmd = new OleDbCommand(strQuery, excelConn);

                // Get DataTable object
                dataTableInfo = new DataSet();
                OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                // Fill opens the closed connection itself and closes it afterwards, so no explicit
                // Open is needed. With Jet's default settings the first sheet row is taken as
                // column names and is not part of the rows.
                da.Fill(dataTableInfo);
                // Each cell goes through ToString, so empty cells, which arrive as DBNull, become
                // empty strings.
                _importedData = dataTableInfo.Tables[0].Rows.Cast<DataRow>()
                    .Select(row => row.ItemArray.Select(cell => cell.ToString()).ToArray()).ToList();
            }
                //Failure
            catch (Exception)
            {
                // Where the Jet driver is not at hand (or the file is .xlsx), EPPlus reads the sheet.
                _importedData = ExcelSheetImport.ReadSheet(fileName, "EEPROM");
                // The finally block still runs after this return and closes and disposes the
                // connection.
                return;
            }
                // Clean up resources
            finally
            {
                if (excelConn != null)
                {
                    excelConn.Close();
                    excelConn.Dispose();
                }

                if (excelSheets != null)
                    excelSheets.Dispose();
            }
        }

        public object GetImportData()
        {
            return _importedData;
        }

        /// <summary>
        /// Releases a COM object and shows a message box if that fails; a garbage collection is
        /// forced in every case.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Unable to release the Object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        #endregion
    }
}
