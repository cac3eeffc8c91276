/*
 * Writes parameters to XML files: a whole ParameterCollection, or just its PROFILE attributes as a
 * List<ParameterAttribute>, each time replacing the target file. It can also write a DataTable
 * with its schema and switch a file's read-only flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Business.Parameter.Source;
using DataAccess.FileIO.Interfaces;

namespace DataAccess.FileIO
{
    public class XMLWriter : IFileWriter
    {
        #region Properties

        private DataTable _table;

        private DataTable Table
        {
            get { return _table; }
            set { _table = value; }
        }
        #endregion Properties

        #region IXmlWriter Member

        public void WriteDataToFile(string fileName)
        {
            // WriteSchema puts the table's schema inline so the file can be read back with its
            // column types, and the true argument also writes related child tables.
            Table.WriteXml(fileName, XmlWriteMode.WriteSchema, true);
        }

        #endregion IXmlWriter Member

        public void WriteDataToFile(string fileName, ParameterCollection parameter)
        {
            var xmlSerializer = new XmlSerializer(typeof (ParameterCollection));
            using (var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
            {
                xmlSerializer.Serialize(fileStream, parameter);
            }
        }

        public void WriteProfileToFile(string fileName, ParameterCollection parameter)
        {
            // The Location test ignores case, so Profile and profile also match.
            List<ParameterAttribute> pagedParameterAttributes =
                parameter.Attribute.FindAll(p => p.Location.ToUpper() == "PROFILE").ToList();

            var xmlSerializer = new XmlSerializer(typeof (List<ParameterAttribute>));
            using (var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
            {
                xmlSerializer.Serialize(fileStream, pagedParameterAttributes);
            }
        }

        /// <summary>
        /// Changes only the ReadOnly bit and keeps every other attribute, e.g. Archive|ReadOnly
        /// with readOnly false becomes Archive.
        /// </summary>
        private void SetReadOnlyAttribute(string fullName, bool readOnly)
        {
            FileInfo info = new FileInfo(fullName);

            FileAttributes fa = info.Attributes;

            if (!readOnly)
                fa &= ~FileAttributes.ReadOnly;
            else
                fa |= FileAttributes.ReadOnly;

            File.SetAttributes(info.FullName, fa);
        }
    }
}
