/*
 * Reads an INI-style parameter file. Lines starting with ';' are comments, "[Name]" lines set the
 * current section, and every other non-blank line is a key=value pair filed under that section.
 * ReadDataFromFile fills the private listing, and GetDataTable must be called afterwards to turn
 * it into a ParameterCollection of ParameterAttribute entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Business;
using Business.Entities;
using Business.Parameter.Source;
using DataAccess.FileIO.Interfaces;

namespace DataAccess.FileIO.FileHandler
{
    public class ParameterReader : IFileReader
    {
        /// <summary>
        /// Keyed by "key;section", so a key may repeat across sections but not within one.
        /// </summary>
        private Dictionary<string, ParameterFileContainer> _dataListing = null;
        private string Section { get; set; }


        #region IFileReader Members
        /// <summary>
        /// Reads the data from file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        /// <exception cref="FileNotFoundException"></exception>
        public object ReadDataFromFile(string fileName)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException("Selected file could not be found!", fileName);

            Section = string.Empty;
            _dataListing = new Dictionary<string, ParameterFileContainer>();

            foreach (string line in File.ReadAllLines(fileName))
            {
                // Only a ';' in the very first column counts; a line with spaces before ';' is
                // read as a key.
                if (line.StartsWith(";")) // it is a comment!
                    continue;

                // The brackets are stripped without trimming, so "[Motor]" gives section Motor.
                // Spaces after ']' make the line a key instead, and "[]" gives an empty section
                // that rejects the following pairs.
                if (line.StartsWith("[") && line.EndsWith("]")) // it is a section name!
                {
                    Section = line.Remove(line.Length - 1).Remove(0, 1);
                    continue;
                }

                if (string.IsNullOrWhiteSpace(line))
                    continue;

                // A pair before any section header is rejected, and the entries gathered so far
                // are discarded.
                if (string.IsNullOrEmpty(Section))
                {
                    _dataListing.Clear();
                    throw new FormatException("The parameterfile contains a non valid format!");
                }

                // Splits at the first '=' only: "Speed=1=2" gives key Speed and value "1=2". A
                // line without '=' gets an empty value. Neither part is trimmed.
                string[] parts = line.Split(("=".ToCharArray()), 2);
                string key = parts[0];
                string value = parts.Length > 1 ? parts[1] : string.Empty;

                // A repeated key inside one section makes Add throw ArgumentException.
                _dataListing.Add((key + ";" + Section),
                                 new ParameterFileContainer
                                     {
                                         Location = Section,
                                         Keyword = key,
                                         Value = value
                                     });
            }

            // Results are read through GetDataTable; this method always returns null.
            return null;
        }

        /// <summary>
        /// Gets the data used to show it inside grid.
        /// </summary>
        /// <returns></returns>
        public object GetDataTable()
        {
            var retVal = new ParameterCollection();
            try
            {
                // Throws if ReadDataFromFile has not run yet, because _dataListing is still null
                // then.
                foreach (var item in _dataListing)
                {
                    var attr = new ParameterAttribute()
                                {
                                    Name = item.Value.Keyword,
                                    Location = item.Value.Location,
                                    Value = item.Value.Value
                                };

                    retVal.Attribute.Add(attr);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retVal;
        }

        public string GetBase()
        {
            return null;
        }

        #endregion
    }
}
