/*
 * Holds the values of the parameters of a request or response message under fully qualified names
 * such as "a.b[2].c", together with the nodes that describe their nesting. Entries live in a list
 * that keeps insertion order for enumeration and a dictionary for lookup, which addIntern keeps in
 * step. add splits a name on dots, creates a structure node for each missing prefix and an array
 * node for each "name[index]" part, and grows that array's field count to cover the index.
 * DataObject carries either a value (coded, physical or raw, with links to its ODX definition) or
 * one of the array, container and table helpers; containers find their members by scanning names
 * that start with their own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PelteNix.Tools;

namespace PelteNix.ODXData
{
    /// <summary>
    /// Werte der Parameter einer Request-/Response-Nachricht (zu setzende bzw. interpretierte), unter
    /// ihrem vollqualifizierten Namen (z.B. "Struct.Feld[2].Wert"). Beim Hinzufügen eines Wertes werden
    /// die übergeordneten Strukturen und Arrays (Feldanzahl) mit angelegt.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6F2D8B14-93A7-4E5C-8D1B-A4C07E2F5B39")]
    public class RequestResponseData : IRequestResponseData, IEnumerable<RequestResponseData.DataObject>
    {
        /// <summary>Art eines DataObjects</summary>
        public enum DataObject_Type
        {
            /// <summary>Wert ohne DOP (Konstante, Reserved, Matching-Request-Param, gesetzter Wert)</summary>
            PARAMETER,
            /// <summary>Wert mit DOP</summary>
            DATAPARAMETER,
            /// <summary>Array (Feldanzahl)</summary>
            ARRAY,
            /// <summary>Struktur bzw. Array-Feld</summary>
            STRUCTURE,
            /// <summary>Tabelle (Zeilen einer TABLE)</summary>
            TABLE,
            // Names used by the ASAM communication (009): an array's field count heads its fields
            HEADER = ARRAY,
            /// <summary>
            /// COMPLEXPARAMETER has the same value as STRUCTURE, and HEADER as ARRAY, so
            /// comparisons with either name match the same objects.
            /// </summary>
            COMPLEXPARAMETER = STRUCTURE
        }

        /// <summary>Bedeutung eines Wertes</summary>
        public enum DataObject_ValueType { VALUE, PHYS_CONST, TABLE_KEY, MUX_SWITCH }

        /// <summary>
        /// List and dictionary always hold the same objects; the list gives the order for Keys and
        /// enumeration, the dictionary a case-sensitive lookup by name.
        /// </summary>
        private readonly List<DataObject> dataObjects = new List<DataObject>();
        private readonly Dictionary<string, DataObject> dataObjectsByName = new Dictionary<string, DataObject>();

        #region Zugriff

        /// <summary>
        /// Includes the nodes created by add, e.g. adding "a.b[2].c" to an empty collection gives
        /// 4: the value, structure "a", array "a.b" and field "a.b[2]".
        /// </summary>
        public int Count { get { return dataObjects.Count; } }

        public IEnumerable<string> Keys
        {
            get
            {
                // Names come in list order, and add puts the value before its parents, e.g.
                // "a.b[2].c", "a", "a.b", "a.b[2]".
                foreach (DataObject d in dataObjects)
                    yield return d.FullQualifiedName;
            }
        }

        /// <summary>liefert das DataObject (null, wenn nicht vorhanden)</summary>
        public DataObject this[string fullQualifiedName] { get { return getDataObject(fullQualifiedName); } }

        public DataObject getDataObject(string fullQualifiedName)
        {
            DataObject d;
            // A missing name yields null; a null name throws ArgumentNullException from the
            // dictionary.
            return dataObjectsByName.TryGetValue(fullQualifiedName, out d) ? d : null;
        }

        /// <summary>liefert das DataObject, wenn es einen Wert trägt (kein Array/Struktur/Tabelle), sonst null</summary>
        public DataObject getValueObject(string fullQualifiedName)
        {
            DataObject d = getDataObject(fullQualifiedName);
            // Array, structure and table nodes are filtered out, so callers get only PARAMETER and
            // DATAPARAMETER objects.
            return d != null && d.IsValue ? d : null;
        }

        public object getCodedValue(string fullQualifiedName)
        {
            DataObject d = getDataObject(fullQualifiedName);
            // Null both when the name is missing and when no coded value is set.
            return d == null ? null : d.CodedValue;
        }

        public object getPhysicalValue(string fullQualifiedName)
        {
            DataObject d = getDataObject(fullQualifiedName);
            return d == null ? null : d.PhysicalValue;
        }

        public string getCodedValueString(string fullQualifiedName, bool addExtraInfos)
        {
            DataObject d = getDataObject(fullQualifiedName);
            if (d == null)
                return null;
            // The raw value is shown instead of the coded one when the object was last set by
            // setRawValue.
            string s = ValueToString(d.IsSetByRawValue ? d.RawValue : d.CodedValue);
            // Constraint information is appended only on request and only when the value is not
            // VALID.
            if (addExtraInfos && d.ConstraintInfo != null && d.ConstraintInfo.Validity != ODXConstraints.Validity.VALID)
                s += " (" + d.ConstraintInfo + ")";
            return s;
        }

        public string getPhysicalValueString(string fullQualifiedName, bool withUnit)
        {
            DataObject d = getDataObject(fullQualifiedName);
            if (d == null)
                return null;
            string s = ValueToString(d.PhysicalValue);
            // The unit needs both a linked DOP and a unit, e.g. value 12.5 with unit display name
            // "V" gives "12.5 V".
            if (withUnit && d.DataObjectProperty != null && d.DataObjectProperty.Unit != null)
                s += " " + d.DataObjectProperty.Unit.DisplayName;
            return s;
        }

        /// <summary>Anzahl der Werte, die ihre Constraints verletzen</summary>
        public int getConstraintViolationCount()
        {
            int count = 0;
            foreach (DataObject d in dataObjects)
            {
                // Objects without constraint information count as valid.
                if (d.ConstraintInfo != null && d.ConstraintInfo.Validity != ODXConstraints.Validity.VALID)
                    count++;
            }
            return count;
        }

        public IEnumerator<DataObject> GetEnumerator()
        {
            // Enumerates in list order; adding or removing while enumerating makes the list
            // enumerator throw.
            return dataObjects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return dataObjects.GetEnumerator();
        }

        internal static string ValueToString(object value)
        {
            if (value is byte[])
                return Coder.ByteArrayToHexString((byte[])value, " ");
            // Invariant culture keeps the format independent of the machine, e.g. the double 1.5
            // gives "1.5" also under a German locale; null stays null.
            return value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion

        #region Ändern

        /// <summary>
        /// fügt das DataObject hinzu (ersetzt ein gleichnamiges) und legt die übergeordneten Strukturen
        /// und Arrays an
        /// </summary>
        public void add(DataObject dataObject)
        {
            // The value goes in first, replacing a same-named object at its old list position; the
            // parents follow.
            addIntern(dataObject);

            // übergeordnete Elemente: "a.b[2].c" => Struktur "a", Array "a.b" (3 Felder), Feld "a.b[2]"
            string[] parts = dataObject.FullQualifiedName.Split('.');
            // Collects the prefix part by part, with a trailing dot after each part except the
            // last.
            string path = "";
            for (int i = 0; i < parts.Length; i++)
            {
                string fieldName;
                int index;
                // Splits "b[2]" into "b" and 2; parts without a valid index are plain names.
                bool isArrayField = DataObject_Container.IsArrayField(parts[i], out fieldName, out index);
                if (isArrayField)
                {
                    string arrayPath = path + fieldName;
                    DataObject array = getDataObject(arrayPath);
                    if (array == null)
                    {
                        // The new array allows 0 to unlimited (-1) fields; two int arguments bind
                        // to the array constructor.
                        array = new DataObject(arrayPath, dataObject.IsInMuxStruct, dataObject.IsInTableStruct, 0, -1);
                        addIntern(array);
                    }
                    // The count only grows, e.g. index 2 raises 0 to 3 and a later index 1 leaves
                    // 3; an existing object of another type under that name is left alone.
                    if (array.Type == DataObject_Type.ARRAY && array.Array.FieldCount <= index)
                        array.Array.FieldCount = index + 1;
                }
                path += parts[i];
                // The last part is the value itself, so only the prefixes before it get nodes.
                if (i < parts.Length - 1)
                {
                    // An object already stored under the prefix is kept, whatever its type; only
                    // missing prefixes get a structure node.
                    if (getDataObject(path) == null)
                        addIntern(new DataObject(path, dataObject.IsInMuxStruct, dataObject.IsInTableStruct, new DataObject_Container(path, this)));
                    path += ".";
                }
            }
        }

        /// <summary>fügt das DataObject einer Tabelle hinzu (ohne übergeordnete Elemente)</summary>
        public void addDataObjectTable(DataObject tableObject)
        {
            // Unlike add, no parent nodes are created and no array count is changed.
            addIntern(tableObject);
        }

        public void remove(DataObject dataObject)
        {
            DataObject d;
            // Only the exact stored instance is removed, so an object already replaced by a
            // same-named one is ignored; parents and members stay.
            if (dataObjectsByName.TryGetValue(dataObject.FullQualifiedName, out d) && d == dataObject)
            {
                dataObjectsByName.Remove(dataObject.FullQualifiedName);
                dataObjects.Remove(dataObject);
            }
        }

        private void addIntern(DataObject dataObject)
        {
            DataObject old;
            // Replacing keeps the old list position; IndexOf compares by reference, as DataObject
            // does not override Equals.
            if (dataObjectsByName.TryGetValue(dataObject.FullQualifiedName, out old))
                dataObjects[dataObjects.IndexOf(old)] = dataObject;
            else
                dataObjects.Add(dataObject);
            // The indexer adds a new name or overwrites the existing entry.
            dataObjectsByName[dataObject.FullQualifiedName] = dataObject;
        }

        #endregion

        #region DataObject

        /// <summary>
        /// ein Wert (coded, physikalisch oder roh) bzw. ein Array, eine Struktur oder Tabelle
        /// </summary>
        public class DataObject
        {
            private readonly string fullQualifiedName;
            private readonly bool isInMuxStruct;
            private readonly bool isInTableStruct;
            /// <summary>
            /// New objects are plain values until a constructor or setLinksToDataDefinitionValue
            /// changes the type.
            /// </summary>
            private DataObject_Type type = DataObject_Type.PARAMETER;
            private DataObject_ValueType valueType = DataObject_ValueType.VALUE;
            private object codedValue;
            private object physicalValue;
            private object rawValue;
            private bool isSetByRawValue;
            private bool isDefault;
            private ConstraintInfo constraintInfo;
            private ODXDiagCodedType codedType;
            /// <summary>
            /// Stays -1 except for the Reserved and Matching-Request-Param constructors.
            /// </summary>
            private int bitOrByteLength = -1;
            private ODXDataObjectProperty dataObjectProperty;
            private ODXParam paramDefinition;
            private DataObject_Array array;
            private DataObject_Container structure;
            private DataObject_Table table;
            private DataObject_Table keyOfTable;

            /// <summary>Wert (physikalisch und/oder coded)</summary>
            public DataObject(string fullQualifiedName, bool isInMuxStruct, bool isInTableStruct, object physicalValue, object codedValue)
            {
                // Leaves isSetByRawValue false and the type PARAMETER; the other constructors
                // chain here.
                this.fullQualifiedName = fullQualifiedName;
                this.isInMuxStruct = isInMuxStruct;
                this.isInTableStruct = isInTableStruct;
                this.physicalValue = physicalValue;
                this.codedValue = codedValue;
            }

            /// <summary>Wert, ggf. Standardwert aus der ODX</summary>
            public DataObject(string fullQualifiedName, bool isInMuxStruct, bool isInTableStruct, object physicalValue, object codedValue, bool isDefault)
                : this(fullQualifiedName, isInMuxStruct, isInTableStruct, physicalValue, codedValue)
            {
                this.isDefault = isDefault;
            }

            /// <summary>interpretierter Wert mit Constraint-Prüfung</summary>
            public DataObject(string fullQualifiedName, bool isInMuxStruct, bool isInTableStruct, object physicalValue, object codedValue, ConstraintInfo constraintInfo)
                : this(fullQualifiedName, isInMuxStruct, isInTableStruct, physicalValue, codedValue)
            {
                this.constraintInfo = constraintInfo;
            }

            /// <summary>interpretierte Coded-Constant</summary>
            public DataObject(string fullQualifiedName, bool isInMuxStruct, bool isInTableStruct, ODXDiagCodedType codedType, object value, ODXParam paramDefinition)
                : this(fullQualifiedName, isInMuxStruct, isInTableStruct, value, value)
            {
                // Value is stored as both physical and coded value, as is done in the two
                // constructors below.
                this.codedType = codedType;
                this.paramDefinition = paramDefinition;
            }

            /// <summary>interpretierter Matching-Request-Param</summary>
            public DataObject(string fullQualifiedName, bool isInMuxStruct, bool isInTableStruct, int byteLength, object value, ODXParam paramDefinition)
                : this(fullQualifiedName, isInMuxStruct, isInTableStruct, value, value)
            {
                this.bitOrByteLength = byteLength;
                this.paramDefinition = paramDefinition;
            }

            /// <summary>interpretierter Reserved-Param</summary>
            public DataObject(string fullQualifiedName, bool isInMuxStruct, bool isInTableStruct, int bitLength, ODXDiagCodedType codedType, object value, ODXParam paramDefinition)
                : this(fullQualifiedName, isInMuxStruct, isInTableStruct, value, value)
            {
                this.bitOrByteLength = bitLength;
                this.codedType = codedType;
                this.paramDefinition = paramDefinition;
            }

            /// <summary>Array</summary>
            public DataObject(string fullQualifiedName, bool isInMuxStruct, bool isInTableStruct, int minNumberOfItems, int maxNumberOfItems)
                : this(fullQualifiedName, isInMuxStruct, isInTableStruct, null, null)
            {
                // Called with two ints, e.g. new DataObject(n, false, false, 0, -1); to create a
                // value from two ints, cast them to object.
                this.type = DataObject_Type.ARRAY;
                this.array = new DataObject_Array(minNumberOfItems, maxNumberOfItems);
            }

            /// <summary>Tabelle</summary>
            public DataObject(string fullQualifiedName, bool isInMuxStruct, bool isInTableStruct, DataObject_Table table)
                : this(fullQualifiedName, isInMuxStruct, isInTableStruct, null, null)
            {
                this.type = DataObject_Type.TABLE;
                this.table = table;
            }

            /// <summary>Struktur bzw. Array-Feld</summary>
            public DataObject(string fullQualifiedName, bool isInMuxStruct, bool isInTableStruct, DataObject_Container structure)
                : this(fullQualifiedName, isInMuxStruct, isInTableStruct, null, null)
            {
                this.type = DataObject_Type.STRUCTURE;
                this.structure = structure;
            }

            /// <summary>roher (nicht kodierbarer bzw. unkodiert zu sendender) Wert</summary>
            public DataObject(string fullQualifiedName, bool isInMuxStruct, bool isInTableStruct, object rawValue)
                : this(fullQualifiedName, isInMuxStruct, isInTableStruct, null, null)
            {
                // isSetByRawValue stays false here; only setRawValue sets it.
                this.rawValue = rawValue;
            }

            public string FullQualifiedName { get { return fullQualifiedName; } }
            public bool IsInMuxStruct { get { return isInMuxStruct; } }
            public bool IsInTableStruct { get { return isInTableStruct; } }
            public DataObject_Type Type { get { return type; } }
            public DataObject_ValueType ValueType { get { return valueType; } }
            public object CodedValue { get { return codedValue; } }
            public object PhysicalValue { get { return physicalValue; } }
            public object RawValue { get { return rawValue; } }
            public bool IsSetByRawValue { get { return isSetByRawValue; } }
            public bool IsDefault { get { return isDefault; } }
            public ConstraintInfo ConstraintInfo { get { return constraintInfo; } }
            public ODXDiagCodedType CodedType { get { return codedType; } }
            /// <summary>Bitlänge (Reserved) bzw. Bytelänge (Matching-Request-Param), sonst -1</summary>
            public int BitOrByteLength { get { return bitOrByteLength; } }
            public ODXDataObjectProperty DataObjectProperty { get { return dataObjectProperty; } }
            public ODXParam ParamDefinition { get { return paramDefinition; } }
            public DataObject_Array Array { get { return array; } }
            public DataObject_Container Structure { get { return structure; } }
            public DataObject_Table Table { get { return table; } }
            /// <summary>Tabelle, deren Schlüssel dieser Wert ist</summary>
            public DataObject_Table KeyOfTable { get { return keyOfTable; } }

            /// <summary>
            /// Arrays, structures and tables carry no value, whatever the value fields hold.
            /// </summary>
            internal bool IsValue { get { return type == DataObject_Type.PARAMETER || type == DataObject_Type.DATAPARAMETER; } }

            /// <summary>trägt einen Wert (coded, physikalisch oder roh)</summary>
            public bool hasOdxValue()
            {
                // Null in all three value fields counts as no value, even for a value object.
                return IsValue && (codedValue != null || physicalValue != null || rawValue != null);
            }

            /// <summary>setzt den coded Wert (der physikalische wird daraus neu bestimmt)</summary>
            public void setCodedValue(object value)
            {
                // Physical and raw values are cleared, so an earlier physical value cannot stay
                // beside a new coded one.
                setValues(null, value, null, false);
            }

            /// <summary>setzt den physikalischen Wert (der coded wird daraus neu bestimmt)</summary>
            public void setPhysicalValue(object value)
            {
                setValues(value, null, null, false);
            }

            /// <summary>setzt den rohen Wert, der ohne Kodierung gesendet wird</summary>
            public void setRawValue(object value)
            {
                setValues(null, null, value, true);
            }

            /// <summary>
            /// Every setter passes all three values, so the ones not given are cleared; a value set
            /// by hand is no longer the default and loses any earlier constraint result.
            /// </summary>
            private void setValues(object physicalValue, object codedValue, object rawValue, bool isSetByRawValue)
            {
                this.physicalValue = physicalValue;
                this.codedValue = codedValue;
                this.rawValue = rawValue;
                this.isSetByRawValue = isSetByRawValue;
                this.isDefault = false;
                this.constraintInfo = null;
            }

            /// <summary>ergänzt den zum physikalischen Wert gehörenden coded Wert</summary>
            public void setAssociatedCodedValue(object value)
            {
                // Fills in one side only, leaving the other values, the raw flag, default flag and
                // constraint info untouched.
                this.codedValue = value;
            }

            /// <summary>ergänzt den zum coded Wert gehörenden physikalischen Wert</summary>
            public void setAssociatedPhysicalValue(object value)
            {
                this.physicalValue = value;
            }

            public void setConstraintInfo(ConstraintInfo constraintInfo)
            {
                this.constraintInfo = constraintInfo;
            }

            /// <summary>wandelt die Werte in die Typen der ODX-Definition</summary>
            /// <exception cref="ArgumentException">wenn ein Wert nicht umwandelbar ist</exception>
            public void checkAndConvertValuesToOdxTypes(ODXDiagCodedType.CodedDataType codedDataType, ODXDataObjectProperty.PhysicalDataType physicalDataType)
            {
                // Raw is converted only when it is the active value; conversions run raw, coded,
                // physical, so a failure leaves earlier fields already converted.
                if (isSetByRawValue && rawValue != null)
                    rawValue = Coder.ConvertToCodedDataType(rawValue, codedDataType);
                if (codedValue != null)
                    codedValue = Coder.ConvertToCodedDataType(codedValue, codedDataType);
                if (physicalValue != null)
                    physicalValue = Coder.ConvertToPhysicalDataType(physicalValue, physicalDataType);
            }

            /// <summary>verknüpft den Wert mit seiner Definition</summary>
            public void setLinksToDataDefinitionValue(ODXDataObjectProperty dop, ODXParam paramDefinition)
            {
                this.dataObjectProperty = dop;
                this.paramDefinition = paramDefinition;
                // Only PARAMETER becomes DATAPARAMETER; a later call with a null DOP does not turn
                // it back.
                if (dop != null && type == DataObject_Type.PARAMETER)
                    type = DataObject_Type.DATAPARAMETER;
            }

            public void setValueToTableKey(DataObject_Table table)
            {
                // Marks the value as key and records the table it belongs to.
                this.valueType = DataObject_ValueType.TABLE_KEY;
                this.keyOfTable = table;
            }

            public void setValueToPhysConst()
            {
                this.valueType = DataObject_ValueType.PHYS_CONST;
            }

            public void setValueToMuxSwitch()
            {
                this.valueType = DataObject_ValueType.MUX_SWITCH;
            }

            public override string ToString()
            {
                // Container types show their size, e.g. an array with 3 fields gives "a.b [3
                // Felder]".
                switch (type)
                {
                    case DataObject_Type.ARRAY: return fullQualifiedName + " [" + array.FieldCount + " Felder]";
                    case DataObject_Type.STRUCTURE: return fullQualifiedName + " {}";
                    case DataObject_Type.TABLE: return fullQualifiedName + " [" + table.Rows.Count + " Zeilen]";
                }
                // Raw is shown when it is the active value or when coded and physical are both
                // null; a null raw value then prints as empty text.
                if (isSetByRawValue || (codedValue == null && physicalValue == null))
                    return fullQualifiedName + " = " + ValueToString(rawValue) + " (roh)";
                return fullQualifiedName + " = " + ValueToString(physicalValue) + " (coded: " + ValueToString(codedValue) + ")";
            }
        }

        /// <summary>Array: erwartete und tatsächliche Feldanzahl</summary>
        public class DataObject_Array
        {
            /// <summary>
            /// Only this assembly creates arrays, as add does with minimum 0 and maximum -1.
            /// </summary>
            internal DataObject_Array(int minNumberOfItems, int maxNumberOfItems)
            {
                MinNumberOfItems = minNumberOfItems;
                MaxNumberOfItems = maxNumberOfItems;
            }

            public int MinNumberOfItems { get; private set; }
            /// <summary>-1: unbegrenzt</summary>
            public int MaxNumberOfItems { get; private set; }
            /// <summary>
            /// Starts at 0 and is raised by add to the highest index seen plus one; remove does not
            /// lower it.
            /// </summary>
            public int FieldCount { get; internal set; }
        }

        /// <summary>Struktur bzw. Array-Feld: die Werte unterhalb ihres Namens</summary>
        public class DataObject_Container
        {
            private readonly string fullQualifiedName;
            private readonly RequestResponseData data;

            /// <summary>
            /// Holds the owning collection so that DataObjects can search its current entries.
            /// </summary>
            internal DataObject_Container(string fullQualifiedName, RequestResponseData data)
            {
                this.fullQualifiedName = fullQualifiedName;
                this.data = data;
            }

            public string FullQualifiedName { get { return fullQualifiedName; } }

            /// <summary>alle Werte unterhalb dieser Struktur</summary>
            public List<DataObject> DataObjects
            {
                get
                {
                    // Returns every member at any depth as a new list by scanning all entries,
                    // e.g. container "a" gets "a.b", "a.b[2]" and "a.b[2].c"; the "[" prefix also
                    // catches fields named directly after the container.
                    return data.dataObjects.FindAll(d => d.FullQualifiedName.StartsWith(fullQualifiedName + ".", StringComparison.Ordinal) ||
                        d.FullQualifiedName.StartsWith(fullQualifiedName + "[", StringComparison.Ordinal));
                }
            }

            /// <summary>
            /// zerlegt einen Namensteil "Name[Index]"
            /// </summary>
            /// <returns>true, wenn es ein Array-Feld ist</returns>
            public static bool IsArrayField(string shortName, out string name, out int index)
            {
                name = shortName;
                index = -1;
                // The last bracket is taken, so "m[1][2]" gives name "m[1]" and index 2; a name
                // starting with "[" or without one is no array field.
                int open = shortName.LastIndexOf('[');
                if (open <= 0 || !shortName.EndsWith("]"))
                    return false;
                // TryParse sets 0 on failure, so index is reset to -1; negative indexes such as
                // "b[-1]" are rejected too.
                if (!int.TryParse(shortName.Substring(open + 1, shortName.Length - open - 2), out index) || index < 0)
                {
                    index = -1;
                    return false;
                }
                // Only a valid field changes name; otherwise it stays the whole part.
                name = shortName.Substring(0, open);
                return true;
            }
        }

        /// <summary>Tabelle: die interpretierten Zeilen (Schlüssel und Struktur)</summary>
        public class DataObject_Table
        {
            /// <summary>eine Zeile</summary>
            public class Row
            {
                internal Row(CodedValueWrapper codedKey, PhysicalValueWrapper physicalKey, DataObject_Container structure)
                {
                    CodedKey = codedKey;
                    PhysicalKey = physicalKey;
                    Structure = structure;
                }

                public CodedValueWrapper CodedKey { get; private set; }
                public PhysicalValueWrapper PhysicalKey { get; private set; }
                public DataObject_Container Structure { get; private set; }
            }

            private readonly ODXTable odxTable;
            private readonly RequestResponseData data;
            private readonly List<Row> rows = new List<Row>();

            /// <summary>
            /// The owning collection is kept so the table can be traced back to its data.
            /// </summary>
            public DataObject_Table(ODXTable odxTable, RequestResponseData data)
            {
                this.odxTable = odxTable;
                this.data = data;
            }

            public ODXTable OdxTable { get { return odxTable; } }
            public RequestResponseData Data { get { return data; } }
            public List<Row> Rows { get { return rows; } }

            public void add(CodedValueWrapper codedKey, PhysicalValueWrapper physicalKey, DataObject_Container structure)
            {
                // Rows are appended in call order without checking for duplicate keys.
                rows.Add(new Row(codedKey, physicalKey, structure));
            }
        }

        #endregion
    }
}
