using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OfficeOpenXml;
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
                // Where the Jet driver is not at hand (or the file is .xlsx), EPPlus lists the sheets.
                try
                {
                    using (var package = new ExcelPackage(new FileInfo(excelFile)))
                    {
                        return package.Workbook.Worksheets.Select(sheet => sheet.Name + "$").ToArray();
                    }
                }
                catch (Exception)
                {
                    return null;
                }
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

        /// <summary>
        /// Reads a sheet of an .xlsx file with EPPlus, one string array a row. The first row holds
        /// the column names and is left out, as Jet reads a sheet.
        /// </summary>
        internal static List<string[]> ReadSheet(string excelFile, string sheetName)
        {
            try
            {
                using (var package = new ExcelPackage(new FileInfo(excelFile)))
                {
                    ExcelWorksheet sheet = package.Workbook.Worksheets[sheetName];
                    if (sheet == null || sheet.Dimension == null) return null;
                    var rows = new List<string[]>();
                    for (int row = sheet.Dimension.Start.Row + 1; row <= sheet.Dimension.End.Row; row++)
                    {
                        var cells = new string[sheet.Dimension.End.Column];
                        for (int col = 1; col <= cells.Length; col++)
                            cells[col - 1] = Convert.ToString(sheet.Cells[row, col].Value);
                        rows.Add(cells);
                    }
                    return rows;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
