/*
 * Turns a DIAG-CODED-TYPE XML element into a checked description of how one coded value sits in a
 * PDU, then uses it to write values into a ByteArrayEncoder and read them from a ByteArrayDecoder.
 * The XML constructor reads the data type, length type, byte order and encoding, fills in
 * defaults, and throws on any combination the write and read paths cannot handle. As a result,
 * buildPDU and evaluatePDU can switch on a settled state. A second constructor builds the same
 * state from a data type alone. buildPDU throws on bad input, while evaluatePDU records decoding
 * problems in the RequestResponseEvalResult and returns null.
 */
using System;
using System.Text;
using System.Xml;
using AS.Logging;
using PelteNix.Tools;

namespace PelteNix.ODXData {
	public class ODXDiagCodedType : ODXBase {

		/// <summary>
		/// XML spellings of BASE-DATA-TYPE, listed in the same order as CodedDataType. The value
		/// read through this list is cast straight to the enum, so both lists must keep the same
		/// order.
		/// </summary>
		private static readonly string[] ENUM_CodedDataType = new string[] {
			"A_INT32",
			"A_UINT32",
			"A_ASCIISTRING",
			"A_BYTEFIELD",
			"A_FLOAT32",
			"A_FLOAT64",
		};

		public enum CodedDataType {
			INT32, UINT32, ASCIISTRING, BYTEFIELD, FLOAT32, FLOAT64
		}

		/// <summary>
		/// XML spellings of the xsi:type length variants. The order matches LengthType, for the
		/// same cast reason as the data type list.
		/// </summary>
		private static readonly string[] ENUM_LengthType = new string[] {
			"STANDARD-LENGTH-TYPE",
			"MIN-MAX-LENGTH-TYPE",
		};
		public enum LengthType {
			STANDARD_LENGTH_TYPE, MIN_MAX_LENGTH_TYPE
		}

		/// <summary>
		/// TERMINATION spellings in LengthType-style parallel order with TerminationType. Only
		/// MIN-MAX-LENGTH-TYPE reads this attribute.
		/// </summary>
		private static readonly string[] ENUM_TerminationType = new string[] {
			"END-OF-PDU",
			"ZERO",
			"HEX-FF",
		};
		public enum TerminationType {
			END_OF_PDU, ZERO, HEX_FF
		}

		/// <summary>
		/// BASE-TYPE-ENCODING spellings, parallel to EncodingType. EncodingType has one extra
		/// trailing member, UNDEFINED, which has no spelling here. It is passed as the fallback
		/// when the attribute is missing, so the switch below can tell "absent" apart from an
		/// explicit NONE.
		/// </summary>
		private static readonly string[] ENUM_EncodingType = new string[] {
			"NONE",
			"BCD-P",
			"BCD-UP",
			"1C",
			"2C",
			"SM",
			"UTF-8",
			"UCS-2",
			"ISO-8859-1",
			"ISO-8859-2",
			"WINDOWS-1252",
		};
		public enum EncodingType { NONE, BCD_P, BCD_UP, C1, C2, SM, UTF8, UCS2, ISO88591, ISO88592, WINDOWS1252, UNDEFINED }


		private CodedDataType dataType;
		private LengthType lengthType;
		/// <summary>
		/// True unless IS-HIGHLOW-BYTE-ORDER is present and reads exactly "false". The
		/// data-type-only constructor leaves it true.
		/// </summary>
		private bool bigEndian = true;
		private EncodingType encoding;

		private int minLength;
		/// <summary>
		/// -1 means there is no upper bound. Every length check below skips the maximum when it
		/// holds -1.
		/// </summary>
		private int maxLength = -1;
		private TerminationType codedTypeTermination;

		/// <summary>
		/// Set only for STANDARD-LENGTH-TYPE. It stays -1 for the min/max variant, where minLength
		/// and maxLength apply instead.
		/// </summary>
		private int bitLength = -1;
		/// <summary>
		/// All ones by default, so a missing BIT-MASK keeps every bit. The XML constructor rejects
		/// any other value except for INT32 and UINT32.
		/// </summary>
		private uint bitMask = 0xFFFFFFFF;
		/// <summary>
		/// Int form of bitMask, used by the INT32 write and read paths. Its initial -1 matches the
		/// all-ones uint default, so the two agree even when no mask is read.
		/// </summary>
		private int bitMask_Int = -1;


		private bool isNumeric;
		private bool isString;


		public CodedDataType BaseDataType { get { return this.dataType; } }
		public LengthType LengthInfo { get { return this.lengthType; } }
		public int MinLength { get { return minLength; } }
		public int MaxLength { get { return maxLength; } }
		public int BitLength { get { return bitLength; } }
		public uint BitMask { get { return bitMask; } }
		public EncodingType Encoding { get { return encoding; } }
		public bool IsNumeric { get { return this.isNumeric; } }
		public bool IsString { get { return this.isString; } }


		/// <summary>
		/// Reads the DIAG-CODED-TYPE child of parentXmlNode and validates it in three stages: byte
		/// order, then encoding, then length data. Each stage throws ArgumentException naming the
		/// parent element. Afterwards, encoding holds exactly one value that buildPDU and
		/// evaluatePDU handle for the data type: C2 for INT32, NONE or BCD_P for UINT32, NONE for
		/// floats and bytefields, and ISO88591 for strings.
		/// </summary>
		internal ODXDiagCodedType(ODXElement parentElem, XmlNode parentXmlNode) : base(parentElem) {
			//Eigenen Node holen
			XmlNode myNode = getChildNode_withEx(parentXmlNode, "DIAG-CODED-TYPE");

			//DataType und LengthInfo holen
			this.dataType   = (CodedDataType)this.readEnumValueFromAttribut_withEx(myNode, "BASE-DATA-TYPE", ENUM_CodedDataType);
			// The length variant comes from xsi:type. It picks which attributes the final switch
			// reads, and which branch buildPDU and evaluatePDU take for strings and bytefields.
			this.lengthType = (LengthType)this.readEnumValueFromAttribut_withEx(myNode, "xsi:type", ENUM_LengthType);

			// Only ASCIISTRING counts as a string. BYTEFIELD is neither numeric nor string.
			this.isNumeric = (this.dataType == CodedDataType.FLOAT32 || this.dataType == CodedDataType.FLOAT64 || this.dataType == CodedDataType.INT32          || this.dataType == CodedDataType.UINT32);
			this.isString  = (this.dataType == CodedDataType.ASCIISTRING);


			//IsHighLowByteOrder bearbeiten
			string highLowByte = getAttributStr(myNode, "IS-HIGHLOW-BYTE-ORDER");
			// An absent or empty attribute keeps the big-endian default. The comparison is
			// case-sensitive, so a value such as "FALSE" still selects big-endian.
			if (!string.IsNullOrEmpty(highLowByte))
				this.bigEndian = (highLowByte.CompareTo("false") != 0);		//Nur wenn IS-HIGHLOW-BYTE-ORDER existiert und nicht "false" enthält, ist BigEndian

			// Little-endian order is refused for strings and bytefields, so for those types only
			// big-endian reaches the encoder and decoder.
			if (! this.bigEndian) {
				if (this.dataType == CodedDataType.ASCIISTRING || this.dataType == CodedDataType.BYTEFIELD) {
					throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat die Angabe IS-HIGHLOW-BYTE-ORDER==FALSE aber ist von einem Datentyp, der das nicht erlaubt.");
				}
			}



			//Encoding bearbeiten ... laut Spec ist bei allen Dat.-Typen außer A_ASCIISTRING NONE der Default-Wert
			this.encoding = (EncodingType)this.readEnumValueFromAttribute(myNode, "BASE-TYPE-ENCODING", ENUM_EncodingType, (int)EncodingType.UNDEFINED);
			// Each case first replaces UNDEFINED with the data type's default. It then throws if
			// the value is not one the type permits, and throws again if it is permitted but not
			// one of those the write and read switches implement.
			switch (this.dataType) {
			case CodedDataType.FLOAT32:
			case CodedDataType.FLOAT64:
				if (this.encoding == EncodingType.UNDEFINED)
					this.encoding = EncodingType.NONE;

				if (this.encoding != EncodingType.NONE)
					throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat eine Angabe für BASE-TYPE-ENCODING ("+this.encoding+"), doch dies ist bei diesem Datentyp nicht erlaubt.");
				break;

			// For strings, an explicit NONE is treated like a missing attribute and becomes
			// ISO88591. ISO88592 and WINDOWS1252 pass the first check but are rejected by the
			// second, so ISO88591 is the only outcome.
			case CodedDataType.ASCIISTRING:
				if (this.encoding == EncodingType.UNDEFINED || this.encoding == EncodingType.NONE)
					this.encoding = EncodingType.ISO88591;

				if (this.encoding != EncodingType.ISO88591 && this.encoding != EncodingType.ISO88592 && this.encoding != EncodingType.WINDOWS1252)
					throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat eine Angabe für BASE-TYPE-ENCODING ("+this.encoding+"), die bei diesem Datentyp nicht erlaubt ist.");

				if (this.encoding != EncodingType.ISO88591)
					throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat eine Angabe für BASE-TYPE-ENCODING ("+this.encoding+"), die noch nicht unterstützt wird.");
				break;

			// BCD_P and BCD_UP are accepted as legal for bytefields by the first check. The second
			// check then leaves NONE as the only encoding that can get through.
			case CodedDataType.BYTEFIELD:
				if (this.encoding == EncodingType.UNDEFINED)
					this.encoding = EncodingType.NONE;

				if (this.encoding != EncodingType.NONE && this.encoding != EncodingType.BCD_P && this.encoding != EncodingType.BCD_UP)
					throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat eine Angabe für BASE-TYPE-ENCODING ("+this.encoding+"), die bei diesem Datentyp nicht erlaubt ist.");

				if (this.encoding != EncodingType.NONE)
					throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat eine Angabe für BASE-TYPE-ENCODING ("+this.encoding+"), die noch nicht unterstützt wird.");
				break;

			// An absent or NONE encoding on INT32 becomes C2. SM and C1 are legal but refused by
			// the next check, so C2 is the only value kept.
			case CodedDataType.INT32:	//DataType=A_INT32 impliziert BaseDataType=C2
				if (this.encoding == EncodingType.UNDEFINED || this.encoding == EncodingType.NONE)
					this.encoding = EncodingType.C2;

				if (this.encoding != EncodingType.SM && this.encoding != EncodingType.C1 && this.encoding != EncodingType.C2)
					throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat eine Angabe für BASE-TYPE-ENCODING ("+this.encoding+"), die bei diesem Datentyp nicht erlaubt ist.");

				if (this.encoding != EncodingType.C2)
					throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat eine Angabe für BASE-TYPE-ENCODING ("+this.encoding+"), die noch nicht unterstützt wird.");
				break;

			// UINT32 is the only type that keeps a non-trivial encoding. NONE and BCD_P pass,
			// while BCD_UP is legal but refused.
			case CodedDataType.UINT32:
				if (this.encoding == EncodingType.UNDEFINED)
					this.encoding = EncodingType.NONE;

				if (this.encoding != EncodingType.NONE && this.encoding != EncodingType.BCD_P && this.encoding != EncodingType.BCD_UP)
					throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat eine Angabe für BASE-TYPE-ENCODING ("+this.encoding+"), die bei diesem Datentyp nicht erlaubt ist.");

				if (this.encoding != EncodingType.NONE && this.encoding != EncodingType.BCD_P)
					throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat eine Angabe für BASE-TYPE-ENCODING ("+this.encoding+"), die noch nicht unterstützt wird.");
				break;

			default:
				throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+": BASE-TYPE-ENCODING-Prüfung:  Datentyp nicht berücksichtigt");
			}



			//Abhängig von der Längeninfo den Rest einlesen
			switch (this.lengthType) {
			// BIT-LENGTH is required here. BIT-MASK is optional: its fallback is the hex text of
			// the current all-ones mask, so a missing element leaves bitMask unchanged.
			case LengthType.STANDARD_LENGTH_TYPE:
				this.bitLength  = Convert.ToInt32(this.readXmlAtomWithEx(myNode, "BIT-LENGTH"));
				this.bitMask    = Coder.HexStringToUInt(ODXBase.readXmlAtom(myNode, "BIT-MASK", Coder.UIntToHexString(bitMask)));
				this.bitMask_Int = Coder.UIntBitwiseToInt(this.bitMask);
				
				// Range checks per type. UINT32 takes 1 to 32 bits, INT32 takes 2 to 32 bits, and
				// the floats take exactly 32 or 64. Strings and bytefields need a positive
				// multiple of 8, so a BYTEFIELD with BIT-LENGTH 12 fails because 12 % 8 is 4.
				switch (this.dataType) {
				case CodedDataType.UINT32:
					if (this.bitLength < 1 || this.bitLength > 32)
						throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat ungültige Längenangabe ("+this.bitLength+")");
					break;

				case CodedDataType.INT32:
					if (this.bitLength < 2 || this.bitLength > 32)
						throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat ungültige Längenangabe ("+this.bitLength+")");
					break;

				case CodedDataType.FLOAT32:
					if (this.bitLength != 32)
						throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat ungültige Längenangabe ("+this.bitLength+")");
					break;

				case CodedDataType.FLOAT64:
					if (this.bitLength != 64)
						throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat ungültige Längenangabe ("+this.bitLength+")");
					break;

				default:
					if (this.bitLength <= 0 || (this.bitLength % 8) != 0)
						throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat ungültige Längenangabe ("+this.bitLength+")");
					break;
				}

				// Any mask other than all ones is only allowed on the two integer types, because
				// only their write and read paths apply the mask.
				if (this.bitMask != uint.MaxValue && this.dataType != CodedDataType.INT32 && this.dataType != CodedDataType.UINT32)
					throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat BIT-MASK (0x"+Coder.UIntToHexString(this.bitMask)+")");
				break;

			// The min/max variant is accepted only for strings and bytefields. MIN-LENGTH defaults
			// to 0 and MAX-LENGTH to -1, meaning unbounded.
			case LengthType.MIN_MAX_LENGTH_TYPE:
				if (!this.isString && this.dataType != CodedDataType.BYTEFIELD)
					throw new ArgumentException("DIAG-CODED-TYPE BaseType \""+this.dataType+"\" und LengthType \""+this.lengthType+"\" passen nicht zusammen");

				this.minLength          = Convert.ToInt32(ODXBase.readXmlAtom (myNode, "MIN-LENGTH", "0"));
				this.maxLength          = Convert.ToInt32(ODXBase.readXmlAtom (myNode, "MAX-LENGTH", "-1"));
				// The ordering check is skipped when there is no upper bound. MIN 4 with MAX 2
				// throws, while MIN 4 with MAX absent passes and is logged by the next step.
				if (this.maxLength >= 0 && this.minLength > this.maxLength)
					throw new ArgumentException("DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+": MinLength ist größer als MaxLength ("+this.minLength+">"+this.maxLength+")");

				if (this.maxLength == -1)
					this.logDbReadMsg(AsMessageCategory.ODX_CONFIG_DETECTED, "DIAG-CODED-TYPE ("+this.dataType+", "+this.lengthType+") von "+parentElem.ToIdString()+" hat keine obere Grenze");

				// TERMINATION must be present for this variant. It decides the terminator byte
				// that buildPDU appends and that evaluatePDU reads up to.
				this.codedTypeTermination = (TerminationType)this.readEnumValueFromAttribut_withEx(myNode, "TERMINATION", ENUM_TerminationType);
				break;
			}
		}



		/// <summary>
		/// Builds a coded type from a data type alone, without XML, using the same defaults the XML
		/// path would choose. Strings and bytefields become min/max types with length 0 to
		/// unbounded and END_OF_PDU termination. Every other type becomes a standard type of 32
		/// bits, or 64 for FLOAT64. Byte order and mask keep their field defaults, big-endian and
		/// all ones.
		/// </summary>
		internal ODXDiagCodedType(CodedDataType dataType) {
			this.dataType = dataType;
			this.encoding = (this.dataType == CodedDataType.INT32) ? EncodingType.C2 : ((this.dataType == CodedDataType.ASCIISTRING) ? EncodingType.ISO88591 : EncodingType.NONE);
			this.lengthType  = (this.dataType == CodedDataType.ASCIISTRING || this.dataType == CodedDataType.BYTEFIELD) ? LengthType.MIN_MAX_LENGTH_TYPE : LengthType.STANDARD_LENGTH_TYPE;
			this.isNumeric = (this.dataType == CodedDataType.FLOAT32 || this.dataType == CodedDataType.FLOAT64 || this.dataType == CodedDataType.INT32          || this.dataType == CodedDataType.UINT32);
			this.isString  = (this.dataType == CodedDataType.ASCIISTRING);

			switch (this.lengthType) {
			case LengthType.STANDARD_LENGTH_TYPE:
				this.bitLength = (this.dataType == CodedDataType.FLOAT64) ? (int)64 : (int)32;
				break;
			case LengthType.MIN_MAX_LENGTH_TYPE:
				this.minLength            = 0;
				this.maxLength            = -1;	//Placholder für MinMax
				this.codedTypeTermination = TerminationType.END_OF_PDU;
				break;
			}
		}


		/// <summary>
		/// Produces the type name followed by the data type and its length info. A standard type
		/// reads like "[UINT32: 8 bit]". A min/max type shows the range and termination, for
		/// example "[BYTEFIELD: 0..-1 Bytes END_OF_PDU]", where -1 is the unbounded maximum.
		/// </summary>
		public override string ToDetailString() {
			StringBuilder sb = new StringBuilder();
			sb.Append(this.GetType().Name);
			sb.Append("[");
			sb.Append(this.dataType);
			switch (this.lengthType) {
			case LengthType.STANDARD_LENGTH_TYPE:
				sb.Append(": "+this.bitLength+" bit");
				break;
			case LengthType.MIN_MAX_LENGTH_TYPE:
				sb.Append(": "+this.minLength+".."+this.maxLength+" Bytes " + this.codedTypeTermination);
				break;
			}
			sb.Append("]");
			return sb.ToString();
		}






		//Liefert einen String, der als Anzeige für den CodedValue verwendet wird
		public string getCodedValueDisplayString(object codedValue) {
			// Null shows as a marker text, and byte arrays show as space-separated hex. Anything
			// else, including decoded numbers and strings, uses ToString.
			if (codedValue == null)
				return "*NULL*";

			else if (codedValue is byte[])
				return Coder.ByteArrayToHexString((byte[])codedValue, " ");

			else
				return codedValue.ToString();
		}
		
		
		
	
		#region CompareCodedValues "public int compareCodedValues(object codedValue1, object codedValue2)"
		/// <summary>
		/// Orders two coded values by the type's own data type, returning the usual CompareTo sign.
		/// Numbers are converted with Convert first, so any convertible numeric input works.
		/// Strings use string.CompareTo, and bytefields are cast to byte[] and compared by
		/// ByteArrayTools.
		/// </summary>
		public int compareCodedValues(object codedValue1, object codedValue2) {
			switch (this.dataType) {
			case CodedDataType.INT32:
				return Convert.ToInt32 (codedValue1).CompareTo(Convert.ToInt32 (codedValue2));

			case CodedDataType.UINT32:
				return Convert.ToUInt32(codedValue1).CompareTo(Convert.ToUInt32(codedValue2));

			case CodedDataType.FLOAT32:
				return Convert.ToSingle(codedValue1).CompareTo(Convert.ToSingle(codedValue2));

			case CodedDataType.FLOAT64:
				return Convert.ToDouble(codedValue1).CompareTo(Convert.ToDouble(codedValue2));

			case CodedDataType.ASCIISTRING:
				return Convert.ToString(codedValue1).CompareTo(Convert.ToString(codedValue2));

			case CodedDataType.BYTEFIELD:
				byte[] bytes1 = (byte[])codedValue1;
				byte[] bytes2 = (byte[])codedValue2;
				return ByteArrayTools.CompareByteArrays(bytes1, bytes2);

			default:
				throw new ArgumentException("DataType ("+this.dataType+") nicht unterstützt bei CodedType von "+this.ParentElem.ToIdString());
			}
		}
		#endregion



		/// <summary>
		/// Writes one coded value into the encoder at byteOffset, shifted by bitOffset bits. The
		/// value must have the runtime type the data type expects: INT32 and UINT32 are unboxed
		/// with a direct cast, so a boxed long or int in the wrong slot throws, and strings and
		/// bytefields are cast to string and byte[]. noEncoding only affects BCD_P, where it writes
		/// the value without BCD conversion.
		/// </summary>
		internal void buildPDU(ByteArrayEncoder bae, int byteOffset, int bitOffset, object codedValue, bool noEncoding) {
			//Parameter checken
			if (bitOffset != 0 && this.dataType != CodedDataType.UINT32 && this.dataType != CodedDataType.INT32) //bitOffset darf nur bei UINT32/INT32 ungleich 0 sein
				throw new ODXCommException(ODXErrorCategory.CONFIG, this, "ODXDiagCodedType", 701, "Die geforderte Bitverschiebung ist bei CodedTypes dieses Datentyps nicht erlaubt.", "Bitverschieben", bitOffset, "CodedType-DataType", this.dataType);


			// Stays null unless a min/max string or bytefield needs a terminator byte after its
			// data.
			byte? termination;
			switch (this.dataType) {
			case CodedDataType.INT32:
				switch (this.encoding) {
				case EncodingType.C2:
					// The value is masked before writing, so bits outside BIT-MASK are dropped.
					// Only bitLength bits are written, starting bitOffset bits into byteOffset.
					bae.writeInt ((int)codedValue & this.bitMask_Int, this.bitLength, byteOffset, bitOffset, this.bigEndian);
					break;

				default:
					throw new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 731, "Das geforderte Encoding wird bei diesem CodedType nicht unterstützt.", "Encoding", encoding, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString());
				}
				break;

			case CodedDataType.UINT32:
				switch (this.encoding) {
				case EncodingType.NONE:
					// Masking happens after any encoding. With BIT-MASK 0x000000FF, the value
					// 0x1234 is written as 0x34 in the bitLength bits.
					bae.writeUInt((uint)codedValue & this.bitMask, this.bitLength, byteOffset, bitOffset, this.bigEndian);
					break;

				case EncodingType.BCD_P:
					if (noEncoding)
						goto case EncodingType.NONE;	//Non-Encoding forced ODX 2.1 7.4.1
					// The value is converted to packed BCD before masking, so the mask applies to
					// the BCD nibbles, not to the plain number.
					bae.writeUInt(Coder.ToBCDp((uint)codedValue) & this.bitMask, this.bitLength, byteOffset, bitOffset, this.bigEndian);
					break;

				default:
					throw new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 732, "Das geforderte Encoding wird bei diesem CodedType nicht unterstützt.", "Encoding", encoding, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString());
				}
				break;

			case CodedDataType.FLOAT32:
				switch (this.encoding) {
				case EncodingType.NONE:
					// Floats take no bit offset or bit length. They are written as a whole 4-byte
					// (or, below, 8-byte) value at byteOffset.
					bae.writeSingle(Convert.ToSingle(codedValue), byteOffset, this.bigEndian);
					break;

				default:
					throw new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 733, "Das geforderte Encoding wird bei diesem CodedType nicht unterstützt.", "Encoding", encoding, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString());
				}
				break;

			case CodedDataType.FLOAT64:
				switch (this.encoding) {
				case EncodingType.NONE:
					bae.writeDouble(Convert.ToDouble(codedValue), byteOffset, this.bigEndian);
					break;

				default:
					throw new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 734, "Das geforderte Encoding wird bei diesem CodedType nicht unterstützt.", "Encoding", encoding, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString());
				}
				break;

			case CodedDataType.ASCIISTRING:
				// Encoding is only validated here. By the time a value arrives, ISO88591 is the
				// only encoding the constructors leave for strings.
				string strValue = (string)codedValue;

				switch (this.encoding) {
				case EncodingType.ISO88591:
					break;

				default:
					throw new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 751, "Das geforderte Encoding wird bei diesem CodedType nicht unterstützt.", "Encoding", encoding, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString());
				}

				termination = null;
				switch (this.lengthType) {
				case LengthType.STANDARD_LENGTH_TYPE:
					// A standard-length string must fill bitLength exactly, counting 8 bits per
					// character. For example, 32 bits requires a 4-character value.
					if (this.bitLength != (strValue.Length*8))
						throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXDiagCodedType", 752, "Die Länge des String-Wertes passt nicht zum CodedType.", "Länge-Ist", strValue.Length*8, "Länge-Soll", this.bitLength, "String-Wert", strValue, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString());
					break;

				case LengthType.MIN_MAX_LENGTH_TYPE:
					// The character count must lie in minLength..maxLength. The upper bound is
					// skipped when maxLength is -1.
					if (this.minLength > strValue.Length || (this.maxLength != -1 && this.maxLength < strValue.Length))
						throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXDiagCodedType", 753, "Die Länge des String-Wertes passt nicht zum CodedType.", "Länge-Ist", strValue.Length, "Länge-SollMin", this.minLength, "Länge-SollMax", this.maxLength, "String-Wert", strValue, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString());
					termination = this.getTerminationByte(strValue.Length);
					break;

				default:
					throw new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 754, "Der geforderte LengthType wird bei diesem CodedType nicht unterstützt.", "LengthType", this.lengthType, "CodedType-DataType", this.dataType, "ParentElement", ParentElem.ToIdString());
				}

				// The terminator, when there is one, is written as a single byte right after the
				// data. It is placed one byte per character past byteOffset.
				bae.writeString(strValue, byteOffset, this.bigEndian);
				if (termination != null)
					bae.writeUInt(termination.Value, 8, byteOffset+strValue.Length, 0, true);
				break;

			case CodedDataType.BYTEFIELD:
				byte[] vBytes = (byte[])codedValue;

				switch (this.encoding) {
				case EncodingType.NONE:
					break;

				default:
					throw new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 761, "Das geforderte Encoding wird bei diesem CodedType nicht unterstützt.", "Encoding", encoding, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString());
				}

				termination = null;
				switch (this.lengthType) {
				case LengthType.STANDARD_LENGTH_TYPE:
					// Same rule as for strings: a 4-byte array matches only BIT-LENGTH 32.
					if (this.bitLength != (vBytes.Length*8))
						throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXDiagCodedType", 762, "Die Länge des Bytefields passt nicht zum CodedType.", "Länge-Ist", vBytes.Length*8, "Länge-Sol", this.bitLength, "Bytefield", Coder.ByteArrayToHexString(vBytes, " "), "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString());
					break;

				case LengthType.MIN_MAX_LENGTH_TYPE:
					if (this.minLength > vBytes.Length || (this.maxLength != -1 && this.maxLength < vBytes.Length))
						throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXDiagCodedType", 763, "Die Länge des Bytefields passt nicht zum CodedType.", "Länge-Ist", vBytes.Length, "Länge-SollMin", this.minLength, "Länge-SollMax", this.maxLength, "Bytefield", Coder.ByteArrayToHexString(vBytes, " "), "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString());
					termination = this.getTerminationByte(vBytes.Length);
					break;

				default:
					throw new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 764, "Der geforderte LengthType wird bei diesem CodedType nicht unterstützt.", "LengthType", this.lengthType, "CodedType-DataType", this.dataType, "ParentElement", ParentElem.ToIdString());
				}

				// The bytefield terminator follows the same placement: one byte directly after the
				// last data byte.
				bae.writeByteArray(vBytes, byteOffset, this.bigEndian);
				if (termination != null)
					bae.writeUInt(termination.Value, 8, byteOffset+vBytes.Length, 0, true);
				break;

			default:
				throw new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 791, "Der geforderte DataType des CodedType wird nicht unterstützt.", "CodedType-DataType", this.dataType, "ParentElement", ParentElem.ToIdString());
			}
		}



		//OutPut: encodingError (nur wenn encodingError != null kann gewertet werden)  rawValue (nur wenn encodingError == null ist Inhalt gültig)
		internal object evaluatePDU(RequestResponseEvalResult r, int byteOffset, int bitOffset, ByteArrayDecoder bad, out object rawValue, out ODXCommException encodingError) {
			//Variablen initialisieren
			rawValue      = null;
			// Both outputs start at null, so every early return leaves them in a defined state.
			encodingError = null;



			//Parameter checken
			if (bitOffset != 0 && this.dataType != CodedDataType.UINT32 && this.dataType != CodedDataType.INT32) { //bitOffset darf nur bei UINT32/INT32 ungleich 0 sein
				r.setError(new ODXCommException(ODXErrorCategory.CONFIG, this, "ODXDiagCodedType", 801, "Eine Bitverschiebung ist bei CodedTypes von diesem Datentyp nicht erlaubt.", "Bitverschiebung", bitOffset, "Datentyp", this.dataType), byteOffset);
				return null;	//evtl. Abbruch der Codierung, aber das muss der Aufrufer entscheiden, nicht diese Funktion.
			}


			//Decodieren
			object result;
			try {
				switch (this.dataType) {
				case CodedDataType.INT32:
					switch (this.encoding) {
					case EncodingType.C2:
						// The reader applies the int mask itself and returns bitLength bits read
						// from bitOffset.
						result = bad.readInt(this.bitLength, byteOffset, bitOffset, this.bigEndian, this.bitMask_Int);
						break;

					default:
						r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 831, "Das geforderte Encoding wird bei diesem CodedType nicht unterstützt.", "Encoding", encoding, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString()), byteOffset);
						return null;
					}
					break;

				case CodedDataType.UINT32:
					switch (this.encoding) {
					case EncodingType.NONE:
						result = bad.readUInt(this.bitLength, byteOffset, bitOffset, this.bigEndian, this.bitMask);
						break;

					case EncodingType.BCD_P:
						// The masked BCD reading is kept as rawValue before conversion. This way
						// the undecoded number survives even if the conversion below fails.
						uint uintRawWert = bad.readUInt(this.bitLength, byteOffset, bitOffset, this.bigEndian, this.bitMask);
						rawValue = uintRawWert;

						try {
							// A conversion failure is caught locally. The result becomes null, and
							// the failure is handed back through encodingError rather than r.
							result = Coder.FromBCDp(uintRawWert);
						} catch (Exception) {
							result       = null;
							encodingError = new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXDiagCodedType", 841, "BCD-Kodierung");
						}
						break;

					default:
						r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 832, "Das geforderte Encoding wird bei diesem CodedType nicht unterstützt.", "Encoding", encoding, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString()), byteOffset);
						return null;
					}
					break;

				case CodedDataType.FLOAT32:
					switch (this.encoding) {
					case EncodingType.NONE:
						result = bad.readSingle(byteOffset, this.bigEndian);
						break;

					default:
						r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 833, "Das geforderte Encoding wird bei diesem CodedType nicht unterstützt.", "Encoding", encoding, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString()), byteOffset);
						return null;
					}
					break;

				case CodedDataType.FLOAT64:
					switch (this.encoding) {
					case EncodingType.NONE:
						result = bad.readDouble(byteOffset, this.bigEndian);
						break;

					default:
						r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 834, "Das geforderte Encoding wird bei diesem CodedType nicht unterstützt.", "Encoding", encoding, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString()), byteOffset);
						return null;
					}
					break;

				case CodedDataType.ASCIISTRING:
					switch (this.encoding) {
					case EncodingType.ISO88591:
						break;

					default:
						r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 851, "Das geforderte Encoding wird bei diesem CodedType nicht unterstützt.", "Encoding", encoding, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString()), byteOffset);
						return null;
					}

					switch (this.lengthType) {
					case LengthType.STANDARD_LENGTH_TYPE:
						// A standard-length string reads exactly bitLength/8 characters, passed as
						// both minimum and maximum. 32 bits reads 4.
						result = bad.readString(byteOffset, (this.bitLength/8), (this.bitLength/8), this.bigEndian);
						break;

					case LengthType.MIN_MAX_LENGTH_TYPE:
						string stringValue;
						// Termination selects the reader: END_OF_PDU reads without a terminator,
						// while HEX_FF and ZERO stop at 0xFF or 0x00. minLength and maxLength
						// bound the read in every case.
						switch (this.codedTypeTermination) {
						case TerminationType.END_OF_PDU:
							stringValue = bad.readString(byteOffset, this.minLength, this.maxLength, this.bigEndian);
							break;
						case TerminationType.HEX_FF:
							stringValue = bad.readString(byteOffset, this.minLength, this.maxLength, this.bigEndian, 0xFF);
							break;
						case TerminationType.ZERO:
							stringValue = bad.readString(byteOffset, this.minLength, this.maxLength, this.bigEndian, 0);
							break;
						default:
							r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 852, "Der geforderte Termination-Type wird bei diesem CodedType nicht unterstützt.", "Termination-Type", this.codedTypeTermination, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString()), byteOffset);
							return null;
						}

						// The decoded length is checked against the configured range again. A
						// mismatch counts as a response problem (UNKNOWNANSWER) rather than an
						// internal one, because the data came from the PDU.
						if (this.minLength > stringValue.Length || ((this.maxLength < stringValue.Length) && (this.maxLength != -1))) {
							r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXDiagCodedType", 853, "Die Länge des String-Wertes passt nicht zum CodedType.", "Länge-Ist", stringValue.Length, "Länge-SollMin", this.minLength, "Länge-SollMax", this.maxLength, "String-Wert", stringValue, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString()), byteOffset);
							return null;
						}
						result = stringValue;
						break;

					default:
						r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 854, "Der geforderte LengthType wird bei diesem CodedType nicht unterstützt.", "LengthType", this.lengthType, "CodedType-DataType", this.dataType, "ParentElement", ParentElem.ToIdString()), byteOffset);
						return null;
					}
					break;

				case CodedDataType.BYTEFIELD:
					switch (this.encoding) {
					case EncodingType.NONE:
						break;

					default:
						r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 861, "Das geforderte Encoding wird bei diesem CodedType nicht unterstützt.", "Encoding", encoding, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString()), byteOffset);
						return null;
					}

					switch (this.lengthType) {
					case LengthType.STANDARD_LENGTH_TYPE:
						// As for strings, a standard bytefield reads exactly bitLength/8 bytes.
						result = bad.readByteArray(byteOffset, (this.bitLength/8), (this.bitLength/8), this.bigEndian);
						break;

					case LengthType.MIN_MAX_LENGTH_TYPE:
						byte[] rawBytes;
						switch (this.codedTypeTermination) {
						case TerminationType.END_OF_PDU:
							rawBytes = bad.readByteArray(byteOffset, this.minLength, this.maxLength, this.bigEndian);
							break;
						case TerminationType.HEX_FF:
							rawBytes = bad.readByteArray(byteOffset, this.minLength, this.maxLength, this.bigEndian, 0xFF);
							break;
						case TerminationType.ZERO:
							rawBytes = bad.readByteArray(byteOffset, this.minLength, this.maxLength, this.bigEndian, 0);
							break;
						default:
							r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 862, "Der geforderte Termination-Type wird bei diesem CodedType nicht unterstützt.", "Termination-Type", this.codedTypeTermination, "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString()), byteOffset);
							return null;
						}

						// The same range check as for strings, applied to the received byte count.
						if (this.minLength > rawBytes.Length || ((this.maxLength < rawBytes.Length) && (this.maxLength != -1))) {
							r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXDiagCodedType", 863, "Die Länge des Bytefields passt nicht zum CodedType.", "Länge-Ist", rawBytes.Length, "Länge-SollMin", this.minLength, "Länge-SollMax", this.maxLength, "Bytefield", Coder.ByteArrayToHexString(rawBytes, " "), "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString()), byteOffset);
							return null;
						}
						result = rawBytes;
						break;

					default:
						r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 854, "Der geforderte LengthType wird bei diesem CodedType nicht unterstützt.", "LengthType", this.lengthType, "CodedType-DataType", this.dataType, "ParentElement", ParentElem.ToIdString()), byteOffset);
						return null;
					}
					break;

				default:
					r.setError(new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 891, "Der geforderte DataType des CodedType wird nicht unterstützt.", "CodedType-DataType", this.dataType, "ParentElement", ParentElem.ToIdString()), byteOffset);
					return null;
				}
			} catch (Exception ex) {
				// Any exception from the decoder, for example reading past the available data, is
				// turned into an UNKNOWNANSWER error on r instead of escaping.
				r.setError(new ODXCommException(ODXErrorCategory.UNKNOWNANSWER, this, "ODXDiagCodedType", 898, "Fehler beim Dekodieren des CodedValues des CodedTypes.", "CodedType-DataType", this.dataType, "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString(), "Fehler", ex), byteOffset);
				return null;
			}
			// Only the BCD path has set rawValue by this point. For every other path, the raw
			// value is the decoded result itself.
			if (rawValue == null)
				rawValue = result;



			return result;
		}


		//Gibt den TerminationChar zurück, falls möglich
		//LengthType muss MinMaxLengthType sein
		private byte? getTerminationByte(int dataLength) {
			// Only the min/max variant has a termination setting, so the method refuses any other
			// length type.
			if (this.lengthType != LengthType.MIN_MAX_LENGTH_TYPE)
				throw new ODXCommException(ODXErrorCategory.INTERN, this, "ODXDiagCodedType", 903, "\"getTerminationByte()\" wurde auf einen falschen LengthType angwendet.", "CodedType-LengthType", this.lengthType, "ParentElement", ParentElem.ToIdString());

			// When the data already reaches maxLength, no terminator is added. With MAX-LENGTH 8,
			// data of 8 bytes gets none, while 5 bytes under ZERO gets 0x00.
			if (this.maxLength != -1 && dataLength >= this.maxLength)
				return null;

			switch (this.codedTypeTermination) {
			case TerminationType.ZERO:   return 0x00;
			case TerminationType.HEX_FF: return 0xFF;
			// END_OF_PDU needs no terminator; the data simply runs to the end.
			default:                     return null;
			}
		}




		/// <summary>
		/// Maps each coded data type to its physical counterpart. ASCIISTRING maps to
		/// UNICODE2STRING, and every other type maps to the physical type of the same name.
		/// </summary>
		public static ODXDataObjectProperty.PhysicalDataType getEquivalentPhysicalType(ODXDiagCodedType.CodedDataType codedType) {
			switch (codedType) {
			case CodedDataType.ASCIISTRING: return ODXDataObjectProperty.PhysicalDataType.UNICODE2STRING;
			case CodedDataType.BYTEFIELD:   return ODXDataObjectProperty.PhysicalDataType.BYTEFIELD;
			case CodedDataType.FLOAT32:     return ODXDataObjectProperty.PhysicalDataType.FLOAT32;
			case CodedDataType.FLOAT64:     return ODXDataObjectProperty.PhysicalDataType.FLOAT64;
			case CodedDataType.INT32:       return ODXDataObjectProperty.PhysicalDataType.INT32;
			case CodedDataType.UINT32:      return ODXDataObjectProperty.PhysicalDataType.UINT32;
			default:                        throw new Exception("Unbekannter CodedType ("+codedType+")");
			}
		}
	}
}
