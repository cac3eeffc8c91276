/*
 * Reads one table row and resolves its structure through the diagnostic layer. It stores the row
 * key both as a read-only physical value and as the coded value derived from it, using the parent
 * table's key DOP for both.
 */
using System;
using System.Xml;

namespace PelteNix.ODXData
{
    /// <summary>
    /// TABLE-ROW im ODX-tree (für Hash-Zugriff zur TableKey)
    /// </summary>
    public class ODXTableRow : ODXIdElement
    {
        internal const string XMLELEMNAME = "TABLE-ROW";

        private ODXTable parentTable;

        private ODXStructure structure;
        public ODXStructure Structure { get { return structure; } }

        private PhysicalValueWrapper physicalKey;
        private CodedValueWrapper _codedKey;
        public PhysicalValueWrapper PhysicalKey { get { return physicalKey; } }
        public CodedValueWrapper CodedKey { get { return _codedKey; } }

        internal ODXTableRow(ODXTable parentTable, XmlNode parentXmlNode)
            : base(parentTable, parentXmlNode, ODXTableRow.XMLELEMNAME)
        {
            this.parentTable = parentTable;
            structure = DiagnosticLayer.getStructureByXML_withEx(XMLNode);

            // KEY must exist and be non-empty, otherwise readXmlAtomWithEx throws
            // ArgumentException. The text is converted to the key DOP's physical type.
            object physKey = Tools.Coder.ConvertToPhysicalDataType(readXmlAtomWithEx(XMLNode, "KEY"), this.parentTable.KeyDOP.PhysicalType);
            physicalKey = new PhysicalValueWrapper(this.parentTable.KeyDOP, true, physKey);
            // The coded key is derived from the converted physical key, not from the raw text.
            object codedKey = this.parentTable.KeyDOP.physicalValueToCodedValue(physKey);
            _codedKey = new CodedValueWrapper(this.parentTable.KeyDOP.CodedType, true, codedKey);
        }

        public override String ToDetailString()
        {
            return ToString() + "[PhysKey: " + physicalKey + ", CodedKey: " + _codedKey + ", Structure: " + structure.ShortName + "]";
        }
    }
}
