/*
 * Compares LogEntryParameter objects by their ShortName alone, so sets and Distinct treat
 * parameters with the same short name as duplicates.
 */
namespace Business.Entities
{
    using System.Collections.Generic;

    /// <summary>
    /// Compare LogEntryParameter by ShortName.
    /// </summary>
    public class LogEntryParameterComparer : IEqualityComparer<LogEntryParameter>
    {
        /// <summary>
        /// Two LogEntryParameters are equal if ShortName property are equal strings
        /// </summary>
        /// <param name="x">
        /// </param>
        /// <param name="y">
        /// </param>
        /// <returns>
        /// The equals.
        /// </returns>
        public bool Equals(LogEntryParameter x, LogEntryParameter y)
        {
            //Check whether the compared objects reference the same data.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            // One null and one non-null argument are never equal; two nulls were already caught by
            // the reference check.
            if (x == null || y == null)
            {
                return false;
            }

            // ShortName is trimmed on read, so " Rpm" and "Rpm" count as equal.
            return x.ShortName == y.ShortName;
        }

        /// <summary>
        /// If Equals() returns true for a pair of objects 
        /// then GetHashCode() must return the same value for these objects.
        /// </summary>
        /// <param name="parameter">
        /// </param>
        /// <returns>
        /// The get hash code.
        /// </returns>
        public int GetHashCode(LogEntryParameter parameter)
        {
            //Check whether the object is null
            if (parameter == null)
            {
                // Null maps to 0, which matches Equals treating two nulls as equal.
                return 0;
            }

            //Get hash code for the ShortName field
            return parameter.ShortName != null ? parameter.ShortName.GetHashCode() : 0;
        }
    }
}
