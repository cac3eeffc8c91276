/*
 * Turns a list of objects into a DataSet with one table, one column per public property and one
 * row per list item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Business.Parameter
{
    class DataSetConverter
    {
        public static DataSet CreateDataSet<T>(List<T> list)
        {
            // A null or empty list gives null rather than an empty DataSet, so callers must check
            // the result.
            if (list == null || list.Count == 0)
            {
                return null;
            }

            // Columns come from the runtime type of the first element, not from T.
            PropertyInfo[] props = list[0].GetType().GetProperties();

            if (props.Length == 0)
            {
                return null;
            }

            DataSet newDataSet = new DataSet();

            DataTable dataTable = new DataTable();
            DataColumn[] cols = new DataColumn[props.Length];

            // A property of type int? gets an int column, because the column type is unwrapped
            // from Nullable.
            for (int i = 0; i < props.Length; i++)
            {
                // Create column
                cols[i] = new DataColumn(props[i].Name, Nullable.GetUnderlyingType(props[i].PropertyType) ?? props[i].PropertyType);
            };

            dataTable.Columns.AddRange(cols);

            foreach (T item in list)
            {
                DataRow row = dataTable.NewRow();
                PropertyInfo[] info = item.GetType().GetProperties();

                // Values are placed by position, so each item's property order must match the
                // column order taken from the first element.
                for (int i = 0; i < info.Length; i++)
                {
                    // A null property value is stored as DBNull.Value, the value DataRow uses for
                    // an empty cell.
                    row[i] = info[i].GetValue(item, null) ?? DBNull.Value;
                };

                dataTable.Rows.Add(row);
            };
            
            newDataSet.Tables.Add(dataTable);

            return newDataSet;
        }
    } 
}
