/*
 * Loads an ODX table keyed by a key DOP and looks up its rows by physical or coded key value.
 * CodedValueWrapper holds a value converted to a coded base data type and orders values through
 * that type's comparison, which lets coded keys serve as SortedList keys. The ODXTable constructor
 * parses each TABLE-ROW, indexes every row in two sorted lists and exposes both key lists
 * read-only. The table's encoding and decoding overrides all throw.
 */
using System;
using System.Xml;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using PelteNix.Tools;


namespace PelteNix.ODXData {

	/// <summary>
	/// Wrapper for CodedValue-Object
	/// </summary>
	public class CodedValueWrapper : IComparable<CodedValueWrapper> {

		private ODXDiagCodedType codedType;

		private object codedValue = null;
		public object CodedValue { get { return codedValue; } set { setCodedValue(value); } }

		/// <summary>
		/// Once true, every later assignment to CodedValue throws.
		/// </summary>
		private readonly bool isReadOnly;
		public bool IsReadOnly { get { return isReadOnly; } }

		public ODXDiagCodedType CodedType { get { return codedType; } }


		//-----------------------------------

		public CodedValueWrapper(ODXDiagCodedType codedType) {
			if (codedType == null)
				throw new ArgumentException("\"codedType\" darf nicht null sein");

			this.codedType = codedType;
		}

		public CodedValueWrapper(ODXDiagCodedType codedType, bool isReadOnly, object codedValue) {
			if (codedType == null)
				throw new ArgumentException("\"codedType\" darf nicht null sein");

			this.codedType = codedType;
			// setCodedValue runs before isReadOnly is assigned, so the constructor can store the
			// initial value even for a read-only wrapper.
			setCodedValue(codedValue);
			this.isReadOnly = isReadOnly;
		}


		//-----------------------------------

		public override String ToString() {
			return CodedType.BaseDataType + "<" + codedValue + ">";
		}

		//-----------------------------------

		public String toValueDisplayString() {
			return codedType.getCodedValueDisplayString(codedValue);
		}

		//-----------------------------------

		private void setCodedValue(object newCododValue) {
			if (isReadOnly)
				throw new Exception("Dieser CodedValueWrapper ist ReadOnly");

			// Non-null values are converted to the base data type so the stored value is in coded
			// form, while null clears it.
			if (newCododValue == null)
				codedValue = null;
			else
				codedValue = Tools.Coder.ConvertToCodedDataType(newCododValue, codedType.BaseDataType);
		}


		//-----------------------------------

		public int CompareTo(CodedValueWrapper other) {
			// Comparison requires the same base data type and non-null values on both sides, since
			// compareCodedValues of the coded type decides the order. SortedList uses this
			// comparison to place and find keys.
			if (other == null)
				throw new ArgumentNullException("\"other\" darf nicht null sein");

			if (codedType.BaseDataType != other.codedType.BaseDataType)
				throw new ArgumentException("\"BaseDataType\" beider CodedValueWrapper muss gleich sein (this: " + codedType.BaseDataType + ", other: " + other.codedType.BaseDataType + ")");

			if ((codedValue == null) || (other.codedValue == null))
				throw new ArgumentNullException("Einer der beiden CodedValueWrapper hat NULL als CodedValue");

			return codedType.compareCodedValues(codedValue, other.codedValue);
		}
	}


	/// <summary>
	/// Eine einzelne Table in ODX. Diese wird nicht als eigenstaendiges Element deklariert,
	/// sondern immer ueber die Liste benutzt.
	/// </summary>
	public class ODXTable : ODXDataDictionaryObject {

		internal const string XMLELEMNAME = "TABLE";
		internal const string XMLLISTNAME = "TABLES";


		//---------------------------------------------

		private readonly ODXDataObjectProperty keyDOP;
		private readonly ODXGenericCollection<ODXTableRow> rows;

		/// <summary>
		/// Two indexes over the same rows, one per key form, each kept in key order by its
		/// wrapper's comparison.
		/// </summary>
		private readonly SortedList<PhysicalValueWrapper, ODXTableRow> rowsByPhysicalKey = new SortedList<PhysicalValueWrapper, ODXTableRow>();
		private readonly SortedList<CodedValueWrapper, ODXTableRow> rowsByCodedKey = new SortedList<CodedValueWrapper, ODXTableRow>();


		public ODXDataObjectProperty KeyDOP { get { return keyDOP; } }
		public ODXGenericCollection<ODXTableRow> Rows { get { return rows; } }


		/// <summary>
		/// Read-only views of the two indexes' key lists, in sorted key order.
		/// </summary>
		private readonly ReadOnlyCollection<PhysicalValueWrapper> physicalKeys_Sealed;
		public ReadOnlyCollection<PhysicalValueWrapper> PhysicalKeys { get { return this.physicalKeys_Sealed; } }

		private readonly ReadOnlyCollection<CodedValueWrapper> codedKeys_Sealed;
		public ReadOnlyCollection<CodedValueWrapper> CodedKeys { get { return this.codedKeys_Sealed; } }



		//---------------------------------------------

		internal ODXTable(ODXDiagnosticLayer parentDiagLayer, XmlNode parentXmlNode) : base(parentDiagLayer, parentXmlNode, XMLELEMNAME) {
			// The key DOP is resolved through the ID-REF attribute of the KEY-DOP-REF element. Its
			// coded type is also what the coded-key lookups below use to wrap keys.
			keyDOP = parentDiagLayer.getDopByID_withEx(getAttributStr_withEx(getChildNode_withEx(XMLNode, "KEY-DOP-REF"), "ID-REF"));

			rows = new ODXGenericCollection<ODXTableRow>(this, "TABLE-ROWS");
			XmlDocument resxmldoc = new XmlDocument();
			// Each row's XML is loaded into resxmldoc under an <A> root, and that root is handed
			// to ODXTableRow, so the row constructor sees TABLE-ROW as a child node. LoadXml
			// replaces the document's content on every iteration.
			foreach (XmlNode rowXmlNode in XMLNode.SelectNodes("TABLE-ROW")) {
				resxmldoc.LoadXml("<A>" + rowXmlNode.OuterXml + "</A>");
				ODXTableRow tableRow = new ODXTableRow(this, resxmldoc.DocumentElement);
				if (tableRow != null)
					rows.add(tableRow);
			}


			foreach (ODXTableRow tableRow in rows) {
				tableRow.Structure.addAsUser(this);
				// SortedList.Add throws ArgumentException on an equal key, so two rows sharing a
				// physical or coded key make construction fail.
				rowsByPhysicalKey.Add(tableRow.PhysicalKey, tableRow);
				rowsByCodedKey.Add(tableRow.CodedKey, tableRow);
			}

			// The Keys lists wrapped here are live views, already filled completely at this point.
			this.physicalKeys_Sealed = new ReadOnlyCollection<PhysicalValueWrapper>(this.rowsByPhysicalKey.Keys);
			this.codedKeys_Sealed = new ReadOnlyCollection<CodedValueWrapper>(this.rowsByCodedKey.Keys);
		}


		//---------------------------------------------

		public override String ToDetailString() {
			return ToString() + "[KeyDOP: " + keyDOP.ShortName + ", Rows: " + rows.Count + "]";
		}

		public override String getHierarchyStr(int currLevel) {
			System.Text.StringBuilder sb = new System.Text.StringBuilder(base.getHierarchyStr(currLevel));
			sb.Append(rows.getHierarchyStr(currLevel + 1));

			return sb.ToString();
		}

		protected override void reportRemovalToDiagLayer() {
			addDbReadError("Infolge des letzten DB-Lese-Fehlers wurde das Element " + this.ToString() + " entfernt.");
			this.DiagnosticLayer.removeTable(this);
		}


		//---------------------------------------------

		public bool doesPhysicalKeyExists(object physicalKey) {
			// The key is wrapped read-only with the key DOP so it compares the same way as the
			// stored keys. The SortedList indexer throws KeyNotFoundException for an absent key,
			// which is turned into false.
			PhysicalValueWrapper wrapper = new PhysicalValueWrapper(keyDOP, true, physicalKey);

			try {
				return (rowsByPhysicalKey[wrapper] != null) ? true : false;
			} catch (KeyNotFoundException) {
			}

			return false;
		}

		public bool doesCodedKeyExists(object codedKey) {
			// Same lookup for coded keys; the wrapper first converts the key to the key DOP's
			// coded base data type.
			CodedValueWrapper wrapper = new CodedValueWrapper(keyDOP.CodedType, true, codedKey);

			try {
				return (rowsByCodedKey[wrapper] != null) ? true : false;
			} catch (KeyNotFoundException) {
			}

			return false;
		}

		/// <summary>
		/// Returns null instead of throwing when no row has the key.
		/// </summary>
		public ODXTableRow getRowByPhysicalKey(object physicalKey) {
			PhysicalValueWrapper wrapper = new PhysicalValueWrapper(keyDOP, true, physicalKey);

			try {
				return rowsByPhysicalKey[wrapper];
			} catch (KeyNotFoundException) {
			}

			return null;
		}

		public ODXTableRow getRowByCodedKey(object codedKey) {
			CodedValueWrapper wrapper = new CodedValueWrapper(keyDOP.CodedType, true, codedKey);

			try {
				return rowsByCodedKey[wrapper];
			} catch (KeyNotFoundException) {
			}

			return null;
		}


		//---------------------------------------------

		internal override void setDefaultParameter(RequestResponseData parameters, String paramNamePrefix, ODXDiagnosticLayer activeDiagLayer, ODXRequestResponse requestResponse) {
			// A table cannot be used as a parameter source, encoded or decoded itself; each of
			// these overrides throws.
			throw new Exception("\"setDefaultParameter()\" gibt es bei ODXTable nicht");
		}

		internal override void buildPDU(ByteArrayEncoder bae, String paramNamePrefix, int byteOffset, int bitOffset,
				ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage) {
			throw new Exception("\"buildPDU()\" gibt es bei ODXTable nicht");
		}

		internal override void addParamInfos(RequestResponseParamInfos paramInfos, String paramNamePrefix, bool isInMuxStruct, bool isInArray, bool isInTableStruct, ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage) {
			throw new Exception("\"addParamInfos()\" gibt es bei ODXTable nicht");
		}


		internal override void evaluatePDU(RequestResponseEvalResult r, String paramNamePrefix, bool isInMuxStruct, bool isInTableStruct, int byteOffset, int bitOffset,
				ODXDiagnosticLayer activeDiagLayer, ODXParam requestResponseParamDefinition, ByteArrayDecoder bad, byte[] requestMessage) {
			throw new Exception("\"evaluatePDU()\" gibt es bei ODXTable nicht");
		}
	}
}
