/*
 * Reads two configuration tables from an Excel workbook supplied as a stream, using EPPlus:
 * SAM/MAB flags per heater from the worksheet at index 6, and component test rows from the
 * worksheet at index 5. Both readers start at row 2, turn cell values into strings or flags, and
 * add a deep copy of each entry to a new list. Both swallow any exception and return whatever rows
 * were read before the failure, or an empty list.
 */
namespace Protocol.WBUS
{
    #region Includes
    using System;
    using System.Collections.Generic;
    using OfficeOpenXml;
    using Business.Entities;
    using DataAccess.FileIO.Service.Parser;
    #endregion

    /// <summary>
    /// FileHandler for the WBUS implementation
    /// </summary>
    public class WBusParameterFileHandler : ParameterFileHandler
    {
        /// <summary>
        /// Column ID
        /// </summary>
        private enum ComponentColumnID
        {
            /// <summary>
            /// Column numbers 1 to 4 of the component test worksheet; the reader below addresses
            /// the same columns by literal numbers.
            /// </summary>
            ComponentName = 1,
            Value = 2,
            Unit = 3,
            Time = 4,
        }       

        /// <summary>
        /// Reads the SAM MAB configuration.
        /// </summary>
        /// <param name="resource">The resource.</param>
        public IEnumerable<object> ReadSAMMABConfiguration(System.IO.Stream resource)
        {
            List<SAMMABContainer> SAMMABConfigList = new List<SAMMABContainer>();
            // Any exception, from loading the stream to reading a cell, is caught and dropped. The
            // list then holds the rows completed before it, possibly none.
            try
            {
                using (ExcelPackage package = new ExcelPackage())
                {
                package.Load(resource);

                ExcelWorksheet WSparameter = package.Workbook.Worksheets[6];
                
                for (int row = 2; row <= WSparameter.Dimension.End.Row; row++)
                {
                    SAMMABContainer entry = new SAMMABContainer();
                    // The first row with an empty heater name ends the scan. For example, with
                    // names in rows 2 to 4, row 5 blank and row 6 filled, only three entries come
                    // back.
                    if (WSparameter.Cells[row, 1].Value == null)
                    {
                        break;
                    }                    

                    entry.HeaterName = WSparameter.Cells[row, 1].Value.ToString();                   

                    if ((WSparameter.Cells[row, 2].Value != null))
                    {
                        // Only text equal to "true", ignoring case, sets the flag. An Excel
                        // boolean TRUE converts to "True" and passes, while "yes" or 1 gives
                        // false. An empty cell leaves the container's default untouched.
                        if (WSparameter.Cells[row, 2].Value.ToString().ToLower() == "true")
                        {
                            entry.SAM = true;
                        }
                        else
                        {
                            entry.SAM = false;
                        }
                    } 

                    if ((WSparameter.Cells[row, 3].Value != null))
                    {
                        if (WSparameter.Cells[row, 3].Value.ToString().ToLower() == "true")
                        {
                            entry.MAB = true;
                        }
                        else
                        {
                            entry.MAB = false;
                        }
                    }                    

                    SAMMABConfigList.Add(DeepCopy<SAMMABContainer>.Clone(entry));
                }
                }
            }
            catch (Exception)
            {

            }

            return SAMMABConfigList;
        }

        /// <summary>
        /// Reads the component test configuratin.
        /// </summary>
        /// <param name="resource">The resource.</param>
        public IEnumerable<object> ReadComponentTestConfiguratin(System.IO.Stream resource)
        {
            List<ComponentConfiguration> componentConfigList = new List<ComponentConfiguration>();
            try
            {
                using (ExcelPackage package = new ExcelPackage())
                {
                package.Load(resource);

                ExcelWorksheet WSparameter = package.Workbook.Worksheets[5];
                
                // Unlike the SAM/MAB reader, blank rows do not stop this loop. Every row up to the
                // last used one yields an entry, and empty cells leave that field unset.
                for (int row = 2; row <= WSparameter.Dimension.End.Row; row++)
                {
                    ComponentConfiguration entry = new ComponentConfiguration();
                    
                    if (WSparameter.Cells[row, 1].Value != null)
                    {
                        entry.ComponentName = WSparameter.Cells[row, 1].Value.ToString();
                    }

                    if (WSparameter.Cells[row, 2].Value != null)
                    {
                        entry.Value = WSparameter.Cells[row, 2].Value.ToString();
                    }

                    if (WSparameter.Cells[row, 3].Value != null)
                    {
                        entry.Unit = WSparameter.Cells[row, 3].Value.ToString();
                    }

                    if (WSparameter.Cells[row, 4].Value != null)
                    {
                        entry.Time = WSparameter.Cells[row, 4].Value.ToString();
                    }

                    componentConfigList.Add(DeepCopy<ComponentConfiguration>.Clone(entry));
                }
                }
            }
            catch (Exception)
            {

            }

            return componentConfigList;
        }
    }
}
