using System;
using System.Data;
using System.Data.OleDb;

namespace DataAccess.FileIO.FileHandler
{
    public class ExcelSheetImport
    {
        /// <summary>
        /// Gets the name of the excel sheets to the selected file.
        /// </summary>
        /// <param name="excelFile">The excel file.</param>
        /// <returns>An array that contains all available Excel sheets</returns>
        public static string[] GetExcelSheetNames(string excelFile)
        {
            OleDbConnection excelConn = null;
            DataTable excelSheets = null;

            try
            {
                // Define connection-string for Jet engine
                var connBuilder = new OleDbConnectionStringBuilder();
                connBuilder.Provider = "Microsoft.Jet.OLEDB.4.0";
                connBuilder.DataSource = excelFile;
                connBuilder["Extended Properties"] = "Excel 8.0";
                string connString = connBuilder.ConnectionString;

                excelConn = new OleDbConnection(connString);
                // Open connection
                excelConn.Open();

                // Get sheets in excel file
                excelSheets = excelConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                if (excelSheets == null) return null;

                string[] sheetNames = new string[excelSheets.Rows.Count];

                int cnt = 0;
                foreach (DataRow dr in excelSheets.Rows)
                    sheetNames[cnt++] = dr["TABLE_NAME"].ToString();

                return sheetNames;
            }                //Failure
            catch (Exception)
            {
                return null;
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
    }
}
