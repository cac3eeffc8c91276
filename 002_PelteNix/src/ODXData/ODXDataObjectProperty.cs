/*
 * Reads a DATA-OBJECT-PROP XML element into an object that ties a physical type to a coded type, a
 * computation method, optional internal constraints and an optional unit. It converts values in
 * both directions: the compu method computes the result, and the result is then forced into the
 * exact physical or coded type. For a request, buildPDU fills in the parameter's missing coded
 * value, checks constraints and lets the coded type write the bytes. For a response, evaluatePDU
 * lets the coded type decode a value, derives constraint info and the physical value, and appends
 * a DataObject to the result. Static getters lazily create shared DOPs built without XML.
 */
using System;
using System.Text;
using System.Xml;
using AS.Logging;
using PelteNix.Tools;

namespace PelteNix.ODXData
{
    public class ODXDataObjectProperty : ODXDataDictionaryObject
    {
        public enum PhysicalDataType
        {
            INT32, UINT32, FLOAT32, FLOAT64, UNICODE2STRING, BYTEFIELD
        }

        public enum Radix
        {
            DEC, HEX, BIN, OCT
        }

        internal const string XMLELEMNAME = "DATA-OBJECT-PROP";
        internal const string XMLLISTNAME = "DATA-OBJECT-PROPS";

        /// <summary>
        /// The constructor casts readEnumValueFromAttribut_withEx's result straight to
        /// PhysicalDataType with this array, so the entries must stay in the enum's order:
        /// "A_FLOAT32" sits at position 2, like FLOAT32.
        /// </summary>
        private static readonly string[] ENUM_PhysicalDataType = new string[] { "A_INT32", "A_UINT32",
            "A_FLOAT32", "A_FLOAT64", "A_UNICODE2STRING", "A_BYTEFIELD" };

        /// <summary>
        /// Kept in the same order as Radix, because the result of readEnumValueFromAttribute is
        /// cast straight to that enum.
        /// </summary>
        private static readonly string[] ENUM_Radix = new string[] { "DEC", "HEX", "BIN", "OCT" };


        private PhysicalDataType physicalType;
        /// <summary>
        /// Read from XML only for UINT32. Every other type keeps the enum default DEC, and only the
        /// UINT32 branch of getPhysicalValueDisplayString uses it.
        /// </summary>
        private Radix displayRadix;
        /// <summary>
        /// Read only for FLOAT32 and FLOAT64, otherwise 0. It becomes the digit count in the "f"
        /// format string used for display.
        /// </summary>
        private int precision;
        private ODXDiagCodedType codedType;
        private ODXCompuMethod compuMethod;
        /// <summary>
        /// Stays null when there is no INTERNAL-CONSTR child, and always for the internal DOPs.
        /// Callers test for null before calling getConstraintInfo.
        /// </summary>
        private ODXConstraints constraints;
        /// <summary>
        /// Null when there is no UNIT-REF. ToDetailString and the display string then leave the
        /// unit out.
        /// </summary>
        private ODXUnit unit;
        /// <summary>
        /// Both flags are computed once in each constructor. BYTEFIELD counts as neither numeric
        /// nor string.
        /// </summary>
        private bool physicalTypeIsNumeric;
        private bool physicalTypeIsString;

        #region "Properties"



        public ODXDiagCodedType CodedType
        {
            get { return codedType; }
        }

        public PhysicalDataType PhysicalType
        {
            get { return physicalType; }
        }

        public Radix DisplayRadix
        {
            get { return displayRadix; }
        }

        public int Precision
        {
            get { return precision; }
        }

        public ODXCompuMethod CompuMethod
        {
            get { return compuMethod; }
        }

        public ODXConstraints Constraints
        {
            get { return constraints; }
        }

        public ODXUnit Unit
        {
            get { return unit; }
        }

        /// <summary>
        /// Delegates to codedType, which both constructors assign, so this does not hit a null
        /// field.
        /// </summary>
        public bool CodedTypeIsNumeric
        {
            get { return codedType.IsNumeric; }
        }

        public bool CodedTypeIsString
        {
            get { return codedType.IsString; }
        }

        public bool PhysicalTypeIsNumeric
        {
            get { return physicalTypeIsNumeric; }
        }

        public bool PhysicalTypeIsString
        {
            get { return physicalTypeIsString; }
        }

        #endregion

        #region "interne DOPS"

        /// <summary>
        /// Lazily filled by the GetIntern... methods below. After the first call, every caller gets
        /// the same shared instance.
        /// </summary>
        private static ODXDataObjectProperty DOP_BOOL = null;
        private static ODXDataObjectProperty DOP_INT = null;
        private static ODXDataObjectProperty DOP_DOUBLE = null;
        private static ODXDataObjectProperty DOP_STRING = null;

        #endregion

        /// <summary>
        /// The physical type is read first because the radix and precision reads depend on it.
        /// Children read with the _withEx helpers are treated as required, while the getChildNode
        /// results for INTERNAL-CONSTR and UNIT-REF are checked for null as optional.
        /// </summary>
        internal ODXDataObjectProperty(ODXIdElement parentElem, XmlNode parentXmlNode)
            : base(parentElem, parentXmlNode, XMLELEMNAME)
        {
            XmlNode physicalTypeNode = getChildNode_withEx(XMLNode, "PHYSICAL-TYPE");;
            physicalType = (PhysicalDataType)readEnumValueFromAttribut_withEx(physicalTypeNode, "BASE-DATA-TYPE", ENUM_PhysicalDataType);
            physicalTypeIsNumeric = physicalType == PhysicalDataType.FLOAT32 || physicalType == PhysicalDataType.FLOAT64 ||
                physicalType == PhysicalDataType.INT32 || physicalType == PhysicalDataType.UINT32;
            physicalTypeIsString = physicalType == PhysicalDataType.UNICODE2STRING;
            codedType = new ODXDiagCodedType(this, XMLNode);

            if (physicalType == PhysicalDataType.UINT32)
            {
                // If DISPLAY-RADIX is absent, the default argument gives DEC.
                displayRadix = (Radix)readEnumValueFromAttribute(physicalTypeNode, "DISPLAY-RADIX", ENUM_Radix, (int)Radix.DEC);
            }

            if (physicalType == PhysicalDataType.FLOAT32 || physicalType == PhysicalDataType.FLOAT64)
            {
                // A missing PRECISION yields "0", so values display with no decimals. Non-integer
                // text makes Convert.ToInt32 throw a FormatException out of the constructor.
                precision = Convert.ToInt32(readXmlAtom(physicalTypeNode, "PRECISION", "0"));
            }

            compuMethod = new ODXCompuMethod(this, getChildNode_withEx(XMLNode, "COMPU-METHOD"), this);

            XmlNode constraintNode = getChildNode(XMLNode, "INTERNAL-CONSTR");
            if (constraintNode != null)
            {
                // Constraints are later evaluated against coded values, so a DOP with a
                // non-numeric coded type is rejected. The exception aborts construction of this
                // DOP.
                if (!codedType.IsNumeric)
                {
                    throw new Exception("Das DOP \"" + ToIdString() + "\" besitzt Constraints, sein CodedType (" + codedType.BaseDataType + ") ist aber nicht numerisch.");
                }
                constraints = new ODXConstraints(this, constraintNode);
            }

            XmlNode unitRefNode = getChildNode(XMLNode, "UNIT-REF");
            if (unitRefNode != null)
            {           
                string refID = getAttributStr_withEx(unitRefNode, "ID-REF"); ;
                // Units under a ComParamSpec are looked up in that spec's own unit list; all other
                // parents resolve through DiagnosticLayer.
                if (parentElem is ODXComParamSpec)
                {
                    // Suche ParamSpec-internen Typ
                    unit = (parentElem as ODXComParamSpec).getUnitByID(refID);
                }
                else
                {
                    unit = DiagnosticLayer.getUnitByID_withEx(refID);
                }
            }

            cleanUpAfterBuildUp();
        }

        /// <summary>
        /// Builds an internal DOP with no XML: no constraints, no unit, precision 0 and radix DEC.
        /// The coded type is derived from the physical type, so FLOAT64 gets a FLOAT64 coded type
        /// and UNICODE2STRING gets ASCIISTRING.
        /// </summary>
        private ODXDataObjectProperty(string shortName, string id, PhysicalDataType physicalType) : base (shortName, id)
        {
            this.physicalType = physicalType;
            physicalTypeIsNumeric = this.physicalType == PhysicalDataType.FLOAT32 || this.physicalType == PhysicalDataType.FLOAT64 ||
                                    this.physicalType == PhysicalDataType.INT32 || this.physicalType == PhysicalDataType.UINT32;
            physicalTypeIsString = this.physicalType == PhysicalDataType.UNICODE2STRING;

            this.codedType = new ODXDiagCodedType(GetEquivalentCodedType(physicalType));

            compuMethod = new ODXCompuMethod(this, this);
        }

        /// <summary>
        /// Produces ToString() followed by "[physical : coded detail : unit]", and drops the unit
        /// part when unit is null.
        /// </summary>
        public override string ToDetailString()
        {
            if (unit != null)
            {
                return ToString() + "[" + physicalType + " : " + codedType.ToDetailString() + " : " + unit.ToString() + "]";
            }
            else
            {
                return ToString() + "[" + physicalType + " : " + codedType.ToDetailString() + "]";  
            }
        }

        /// <summary>
        /// Logs the removal as a DB read error first, then removes this DOP from the diagnostic
        /// layer.
        /// </summary>
        protected override void reportRemovalToDiagLayer()
        {
            addDbReadError("Infolge des letzten DB-Lese-Fehlers wurde das Element " + ToString() + " entfernt.");
            DiagnosticLayer.removeDOP(this);
        }

        /// <summary>
        /// Converts both values with System.Convert for the physical type and returns the CompareTo
        /// sign. For INT32, "5" against 12L compares 5 with 12 and gives a negative result.
        /// BYTEFIELD needs real byte[] values, because a direct cast throws InvalidCastException on
        /// anything else.
        /// </summary>
        public int comparePhysicalValues(object physicalValue1, object physicalValue2)
        {
            switch (physicalType)
            {
                case PhysicalDataType.INT32: return Convert.ToInt32(physicalValue1).CompareTo(Convert.ToInt32(physicalValue2));
                case PhysicalDataType.UINT32: return Convert.ToUInt32(physicalValue1).CompareTo(Convert.ToUInt32(physicalValue2));
                case PhysicalDataType.FLOAT32: return Convert.ToSingle(physicalValue1).CompareTo(Convert.ToSingle(physicalValue2));
                case PhysicalDataType.FLOAT64: return Convert.ToDouble(physicalValue1).CompareTo(Convert.ToDouble(physicalValue2));
                // String.CompareTo compares using the current culture, not ordinal order.
                case PhysicalDataType.UNICODE2STRING: return Convert.ToString(physicalValue1).CompareTo(Convert.ToString(physicalValue2));
                case PhysicalDataType.BYTEFIELD:
                    {
                        byte[] b1 = (byte[])physicalValue1;
                        byte[] b2 = (byte[])physicalValue2;

                        return ByteArrayTools.CompareByteArrays(b1, b2);
                    }

                default: throw new ArgumentException("PhysicalType (" + physicalType + ") nicht unterstützt bei PhysicalType von " + ToIdString());
            }
        }

        /// <summary>
        /// Public overload that discards the compu-scale-not-found text.
        /// </summary>
        public virtual object codedValueToPhysicalValue(object codedValue)
        {
            string compuScaleNotFoundText;
            return codedValueToPhysicalValue(codedValue, out compuScaleNotFoundText);
        }

        /// <summary>
        /// The compu method call sits before the try. Its exceptions therefore reach the caller
        /// with their own type, which lets evaluatePDU catch ODXCompuScaleNotFoundException. Only
        /// errors while forcing the result into the physical type are wrapped in an
        /// ArgumentException that names both values and types.
        /// </summary>
        internal object codedValueToPhysicalValue(object codedValue, out string compuScaleNotFoundText)
        {
            object compuResult = this.compuMethod.codedValueToPhysicalValue(codedValue, out compuScaleNotFoundText);
            try
            {
                switch (physicalType)
                {
                    // A null result passes through as null, since casting null to string or byte[]
                    // succeeds.
                    case PhysicalDataType.UNICODE2STRING: return (string)compuResult;
                    case PhysicalDataType.BYTEFIELD: return (byte[])compuResult;
                    case PhysicalDataType.FLOAT32:
                        if (!(compuResult is float || compuResult is double))
                        {
                            throw new ArgumentException("Typ muss genau passen oder Double sein");
                        }
                        // A double result is narrowed to float, so precision beyond float's range
                        // of digits is lost.
                        return Convert.ToSingle(compuResult);
                    // Unlike the other numeric cases, this is an unboxing cast, so a boxed float
                    // or int fails and ends in the wrapping ArgumentException.
                    case PhysicalDataType.FLOAT64: return (double)compuResult;
                    case PhysicalDataType.INT32:
                        if (!(compuResult is int || compuResult is double))
                        {
                            throw new ArgumentException("Typ muss genau passen oder Double sein");
                        }
                        // Convert.ToInt32 rounds a double to the nearest even integer: 2.5 gives 2
                        // and 3.5 gives 4. A value outside Int32 range throws OverflowException,
                        // which is then wrapped.
                        return Convert.ToInt32(compuResult);

                    case PhysicalDataType.UINT32:
                        if (!(compuResult is uint || compuResult is double))
                        {
                            throw new ArgumentException("Typ muss genau passen oder Double sein");
                        }
                        // Negative doubles, or doubles above UInt32.MaxValue, throw
                        // OverflowException here.
                        return Convert.ToUInt32(compuResult);

                    default: throw new Exception("Für den CodedType \"" + codedType.BaseDataType + "\" im DOP \"" + ToIdString() + "\" gibt es keine Konvertierung.");
                }
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Der aus dem geg. kodierte Wert \"" + codedValue + "\" (Typ: " + codedValue.GetType().Name + ") (mit der CompuMethod \"" + compuMethod.CompuMethodType + "\") berechnete physikalische Wert \"" + compuResult + "\" (Typ: " + compuResult.GetType().Name + ") kann nicht in den exakten physikalischen Typ (" + physicalType + ") des DOPs \"" + ToIdString() + "\" konvertiert werden: " + ex.Message);
            }
        }

        /// <summary>
        /// Mirror of codedValueToPhysicalValue, but the switch is on the coded base type, so the
        /// compu result is shaped for encoding rather than for display.
        /// </summary>
        public virtual object physicalValueToCodedValue(object physicalValue)
        {
            // This call is outside the try, so compu method failures propagate unwrapped.
            object compuResult = compuMethod.physicalValueToCodedValue(physicalValue);

            try
            {
                switch (codedType.BaseDataType)
                {
                    // ASCIISTRING is the coded counterpart that GetEquivalentCodedType chooses for
                    // UNICODE2STRING.
                    case ODXDiagCodedType.CodedDataType.ASCIISTRING: return (string)compuResult;
                    case ODXDiagCodedType.CodedDataType.BYTEFIELD: return (byte[])compuResult;
                    case ODXDiagCodedType.CodedDataType.FLOAT32:

                        if (!(compuResult is float || compuResult is double))
                        {
                            throw new ArgumentException("Typ muss genau passen oder Double sein");
                        }

                        return Convert.ToSingle(compuResult);

                    case ODXDiagCodedType.CodedDataType.FLOAT64:

                        return (double)compuResult;

                    case ODXDiagCodedType.CodedDataType.INT32:

                        if (!(compuResult is int || compuResult is double))
                        {
                            throw new ArgumentException("Typ muss genau passen oder Double sein");
                        }

                        return Convert.ToInt32(compuResult);

                    case ODXDiagCodedType.CodedDataType.UINT32:

                        if (!(compuResult is uint || compuResult is double))
                        {
                            throw new ArgumentException("Typ muss genau passen oder Double sein");
                        }

                        return Convert.ToUInt32(compuResult);


                    default: throw new Exception("Für den PhysicalType \"" + physicalType + "\" im DOP \"" + ToIdString() + "\" gibt es keine Konvertierung.");
                }
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Der aus dem geg. physikalischen Wert \"" + physicalValue + "\" (Typ: " + physicalValue.GetType().Name + ") (mit der CompuMethod \"" + compuMethod.CompuMethodType + "\") berechnete kodierte Wert \"" + compuResult + "\" (Typ: " + compuResult.GetType().Name + ") kann nicht in den exakten kodierten Typ (" + codedType.BaseDataType + ") des DOPs \"" + ToIdString() + "\"  konvertiert werden: " + ex.Message);
            }
        }

        ///##### Hilfsmethode bzw. Interface zum GUI hin #####
        public string getCodedValueDisplayString(object codedValue)
        {
            // The coded type alone decides how coded values are shown.
            return codedType.getCodedValueDisplayString(codedValue);
        }

        ///##### Hilfsmethode bzw. Interface zum GUI hin #####
        public string getPhysicalValueDisplayString(object physicalValue, bool withUnit = true)
        {
            String s;

            // A null value prints "*NULL*", and the unit is still appended when requested.
            if (physicalValue == null)
            {
                s = "*NULL*";
            }
            else
            {
                // Stays true until the cast in the chosen case succeeds. A failed cast is
                // therefore reported as a wrong-type ArgumentException, while errors after the
                // cast are rethrown unchanged.
                bool invalidPhysType = true;

                try
                {
                    switch (physicalType)
                    {
                        case PhysicalDataType.UNICODE2STRING:

                            string aString = (string)physicalValue;

                            invalidPhysType = false;

                            s = aString;

                            break;

                        case PhysicalDataType.BYTEFIELD:

                            byte[] data = (byte[])physicalValue;
                            invalidPhysType = false;

                            s = Coder.ByteArrayToHexString(data, " ");

                            break;

                        case PhysicalDataType.UINT32:

                            // Unboxing needs exactly a boxed uint, so a boxed int with the same
                            // value is reported as the wrong type.
                            uint uintData = (uint) physicalValue;

                            invalidPhysType = false;

                            switch (displayRadix)
                            {
                                case Radix.DEC: s = uintData.ToString(); break;
                                // The digits are padded to the coded bit length: 0x1A with
                                // BitLength 16 gives "001Ah".
                                case Radix.HEX: s = convertUIntToString(uintData, 0x10, codedType.BitLength) + "h"; break;
                                case Radix.BIN: s = convertUIntToString(uintData, 0x02, codedType.BitLength) + "b"; break;
                                case Radix.OCT: s = convertUIntToString(uintData, 0x08, codedType.BitLength) + "o"; break;
                                default: throw new Exception("Der DOP \"" + ToIdString() + "\" mit PhysicalType \"" + physicalType + "\"  hat einen unbekannten DisplayRadix (" + displayRadix + ").");
                            }

                            break;

                        case PhysicalDataType.INT32:

                            int intData = (int)physicalValue;

                            invalidPhysType = false;

                            s = intData.ToString();

                            break;

                        case PhysicalDataType.FLOAT32:

                            float data32 = (float)physicalValue;

                            invalidPhysType = false;

                            // With precision 2, 3.14159f gives "3.14". The decimal separator
                            // follows the current culture.
                            s = data32.ToString("f" + precision);

                            break;

                        case PhysicalDataType.FLOAT64:

                            double data64 = (double)physicalValue;

                            invalidPhysType = false;

                            s = data64.ToString("f" + precision);

                            break;

                        // The flag is cleared first so that this exception is rethrown as is
                        // instead of being turned into a wrong-type message.
                        default: invalidPhysType = false; throw new Exception("Der DOP \"" + ToIdString() + "\" hat einen unbekannten PhysicalType \"" + physicalType + "\".");
                    }
                }
                catch (Exception)
                {
                    if (invalidPhysType)
                    {
                        throw new ArgumentException("Der geg. physikalische Wert \"" + physicalValue + "\" (Typ: " + physicalValue.GetType().Name + ") ist kein " + physicalType + ".");
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            

            // For example, "12.5" with a unit becomes "12.5 " followed by unit.DisplayName.
            if (withUnit && unit != null)
            {
                return s + " " + unit.DisplayName;
            }
            else
            {
                return s;
            }
        }

        /// <summary>
        /// Pads to the digit count that bitLength needs in the given base. log2(base) gives bits
        /// per digit: 4 for hex, 3 for octal, 1 for binary. With 10 bits in hex, ceil(10 / 4) = 3
        /// digits, so 5 becomes "005". Digits longer than the expected length are kept, not cut.
        /// </summary>
        private string convertUIntToString(uint v, int toBase, int bitLength)
        {
            double bitsPerPlace = Math.Log(Convert.ToDouble(toBase), System.Convert.ToDouble(2));
            int outputStrLenExpexted = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(bitLength) / bitsPerPlace));

            // The uint goes through Coder.UIntBitwiseToInt because Convert.ToString with a base
            // takes an int. Letters are uppercased so hex reads "1A".
            string retStr = Convert.ToString(Coder.UIntBitwiseToInt(v), toBase).ToUpper();
            StringBuilder retSB = new StringBuilder(outputStrLenExpexted);

            for (int i = retStr.Length; i < outputStrLenExpexted; i++)
            {
                retSB.Append('0');
            }
            retSB.Append(retStr);

            return retSB.ToString();
        }

        /// <summary>
        /// Further cases: a 9-character input with lengthBase 4 gives multNr 2.25, which rounds up
        /// to 12 characters, so 3 zeros are prepended. An empty input or an exact single fit both
        /// give lengthBase characters.
        /// </summary>
        private string expandNumberString(string numberStr, int lengthBase)
        {
            /* Erzeugt z.B. aus "1001" das String "00001001", wenn lengthBase 4 ist, weil
             * "1001" ist numberStr.Length 4, d.h. genau einmal lengthBase. Hätte numberStr
             * aber z.B. 6 Zeichen, dann hätte der Rückgabestring wieder 8 Zeichen, weil 
             * 6 nicht ganzzahlig durch 4 teilbar ist. D.h. numberStr muss Zeichenweise auf
             * ein Vielfaches von lengthBase aufgefüllt werden.
             */

            // wieviele lengthBase passen in numberStr
            double multNr = (System.Convert.ToDouble(numberStr.Length) / System.Convert.ToDouble(lengthBase));
            int retStrLength; // die tatsächliche Anzahl der Zeichen, die der Rückgabestring haben soll

            if (multNr > 1)
            {
                // Es passen mehr als eine lengthBase in numberStr, daher auf das nächste ganzzahlige 
                // Vielfaches der lengthBase auffüllen
                retStrLength = System.Convert.ToInt32(Math.Ceiling(multNr)) * lengthBase;
            }
            else
            {
                // genau oder gerundet auf eine lengthBase auffüllen
                retStrLength = lengthBase;
            }

            // The loop adds nothing when numberStr already fills retStrLength.
            StringBuilder retSB = new StringBuilder(retStrLength);

            for (int i = numberStr.Length; i < retStrLength; i++)
			{
                retSB.Append('0');
			}
        
            retSB.Append(numberStr);

            return retSB.ToString();
        }

        /// <summary>
        /// Strict preparation for request building. A missing value throws error 751, a failed type
        /// conversion throws 752, and a failed physical-to-coded conversion throws 753. If no
        /// exception is thrown, the returned object is non-null.
        /// </summary>
        internal RequestResponseData.DataObject prepareRequestParamForBuildPDU(string paramName, RequestResponseData parameters)
        {
            RequestResponseData.DataObject d = parameters.getValueObject(paramName);

            if (d == null)
            {
                throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXDataObjectProperty", 751, "Es ist kein Wert angegeben.", "ParamName", paramName);
            }

            try
            {
                d.checkAndConvertValuesToOdxTypes(codedType.BaseDataType, this.physicalType);
            }
            catch (Exception ex)
            {
                throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXDataObjectProperty", 752, "Der angegebene Wert konnte nicht in den internen Typ konvertiert werden.", "ParamName", paramName, "Fehler", ex);
            }

            // The coded value is derived only when the caller gave a physical value alone. If both
            // are given, the coded value is kept and not checked against the physical one.
            if (d.CodedValue == null && d.PhysicalValue != null)
            {
                try
                {
                    d.setAssociatedCodedValue(this.physicalValueToCodedValue(d.PhysicalValue));
                }
                catch (Exception ex)
                {
                    throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXDataObjectProperty", 753, "Der angegebene PhysicalValue konnte nicht in den CodedValue konvertiert werden.", "ParamName", paramName, "PhysicalValue", d.PhysicalValue, "Typ", d.PhysicalValue.GetType().Name, "Fehler", ex);
                }
            }

            return d;
        }

        /// <summary>
        /// Lenient counterpart used for parameter info. It returns null when no value exists, logs
        /// conversion failures instead of throwing, and fills values in both directions.
        /// </summary>
        internal RequestResponseData.DataObject prepareRequestParamForAddParamInfos(String paramNamePrefix, RequestResponseData parameters)
        {
            RequestResponseData.DataObject paramDataObj = parameters.getValueObject(paramNamePrefix);

            if (paramDataObj == null)
            {
                return null;
            }

            try
            {
                paramDataObj.checkAndConvertValuesToOdxTypes(this.codedType.BaseDataType, this.physicalType);
            }
            catch (Exception ex)
            {
                logRuntimeMsg(AsMessageCategory.DATAOBJECTPROPERTY_PROTECTED, "ODXDataObjectProperty: addParamInfos(): Beim Parameter \"" + paramNamePrefix + "\" konnten die angegebenen Werte nicht in die internen Typen konvertiert werden: " + ex.Message);
            }

            // This runs before the reverse step, so a physical-only parameter ends up with both
            // values, and a coded-only one gains its physical value below.
            if (paramDataObj.CodedValue == null && paramDataObj.PhysicalValue != null)
            {
                try
                {
                    paramDataObj.setAssociatedCodedValue(this.physicalValueToCodedValue(paramDataObj.PhysicalValue));
                }
                catch (Exception ex)
                {
                    logRuntimeMsg(AsMessageCategory.DATAOBJECTPROPERTY_PROTECTED, "ODXDataObjectProperty: addParamInfos(): Beim Parameter \"" + paramNamePrefix + "\" konnte der angegebene PhysicalValue \"" + paramDataObj.PhysicalValue + "\" (Typ: " + paramDataObj.PhysicalValue.GetType().Name + ") nicht in den CodedValue konvertiert werden: " + ex.Message);
                }
            }

            if (paramDataObj.PhysicalValue == null && paramDataObj.CodedValue != null)
            {
                try
                {
                    paramDataObj.setAssociatedPhysicalValue(this.codedValueToPhysicalValue(paramDataObj.CodedValue));
                }
                catch (Exception ex)
                {
                    logRuntimeMsg(AsMessageCategory.DATAOBJECTPROPERTY_PROTECTED, "ODXDataObjectProperty: addParamInfos(): Beim Parameter \"" + paramNamePrefix + "\" konnte der angegebene CodedValue \"" + paramDataObj.CodedValue + "\" (Typ: " + paramDataObj.CodedValue.GetType().Name + ") nicht in den PhysicalValue konvertiert werden: " + ex.Message);
                }
            }

            return paramDataObj;
        }

        /*
         * overridden ODXDataDictionaryObject meothods
         */

        internal override void setDefaultParameter(RequestResponseData parameters, string paramNamePrefix,
            ODXDiagnosticLayer activeDiagLayer, ODXRequestResponse requestResponse)
        {
            
        }

        /// <summary>
        /// Prepares the parameter, which throws if it is missing. It then derives constraint info,
        /// rejects constraint violations and lets the coded type write the value at the given
        /// offsets.
        /// </summary>
        internal override void buildPDU(ByteArrayEncoder bae, string paramNamePrefix, int byteOffset, int bitOffset,
            ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage)
        {
            RequestResponseData.DataObject param = prepareRequestParamForBuildPDU(paramNamePrefix, parameters);

            // Constraint info supplied by the caller takes precedence and is not recomputed.
            if (param.ConstraintInfo == null && constraints != null)
            {
                param.setConstraintInfo(constraints.getConstraintInfo(param.CodedValue));
            }

            // Values set by raw value skip the constraint check entirely and are written as given.
            if (!param.IsSetByRawValue && param.ConstraintInfo != null &&
                param.ConstraintInfo.Validity == ODXConstraints.Validity.NOT_VALID)
            {
                throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXDataObjectProperty",
                    701, "Der zu setzende CodedValue verletzt die Constraints.",
                    "ParamName", paramNamePrefix, "CodedValue", param.CodedValue, 
                    "ConstraintCheckPoint", param.ConstraintInfo.CheckPoint);
            }

            codedType.buildPDU(bae, byteOffset, bitOffset, 
                (param.IsSetByRawValue ? param.RawValue : param.CodedValue), param.IsSetByRawValue);
        }

        /// <summary>
        /// Adds exactly one parameter info. When no value was supplied, that info carries null raw,
        /// coded and physical values and no constraint info.
        /// </summary>
        internal override void addParamInfos(RequestResponseParamInfos paramInfos, string paramNamePrefix, bool isInMuxStruct,
            bool isInArray, bool isInTableStruct, ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters,
            byte[] requestMessage)
        {
            RequestResponseData.DataObject param = prepareRequestParamForAddParamInfos(paramNamePrefix, parameters);

            ConstraintInfo constraintInfo = null;
            if (param != null)
            {
                if (param.ConstraintInfo != null)
                {
                    constraintInfo = param.ConstraintInfo;
                }
            
                // Constraints are evaluated only when a coded value exists. Failures are logged,
                // and the info then carries no constraint info.
                if (param.ConstraintInfo == null && constraints != null && param.CodedValue != null)
                {
                    /* Die Bestimmung des ConstraintInfo über den CodedValue findet hier addParamInfos() statt 
                     * (und nicht bereits in prepareRequestParamForAddParamInfos()), da bei Matching Request
                     * Params beim Paketempfang insbesondere zu einem Parameter-Aufdröseln die Methode
                     * prepareRequestParamForAddParamInfos() aufgerufen wird, was hier addParamInfos() entspricht,
                     * und dabei der zuvor gesetzte PhysicalValue verloren gehen würde, da dieser bei
                     * getConstraintInfo(param.CodedValue) auf NULL überschrieben werden würde.
                     * 
                     */
                    try
                    {
                        constraintInfo = constraints.getConstraintInfo(param.CodedValue);
                        param.setConstraintInfo(constraintInfo);
                    }
                    catch (Exception ex)
                    {
                        logRuntimeMsg(AsMessageCategory.DATAOBJECTPROPERTY_PROTECTED, "ODXDataObjectProperty: addParamInfos(): Beim Parameter \"" + paramNamePrefix + "\" konnte die ConstraintInfo mit dem CodedValue \"" + param.CodedValue + "\" nicht bestimmt werden: " + ex.Message);
                    }
                }
            }

            object rawValue, codedValue, phyValue;
            rawValue = null;
            codedValue = null;
            phyValue = null;

            if (param != null)
            {
                rawValue = param.RawValue;
                codedValue = param.CodedValue;
                phyValue = param.PhysicalValue;
            }

            paramInfos.addParamInfo(new RequestResponseParamInfo(paramNamePrefix, isInMuxStruct, isInArray, isInTableStruct, this, rawValue, 
                codedValue, phyValue, RequestResponseParamInfo.ParamType.VALUE, constraintInfo));
        }

        /// <summary>
        /// The coded type decodes the bytes first, and a decoder error leaves r without a value for
        /// this parameter. Otherwise the order is: constraint check on the coded value, then an
        /// encoding override, then physical conversion with compu-scale handling, then a VALID
        /// fallback. The resulting DataObject is linked to this DOP and appended to r.Values.
        /// </summary>
        internal override void evaluatePDU(RequestResponseEvalResult r, string paramNamePrefix, bool isInMuxStruct, 
            bool isInTableStruct, int byteOffset, int bitOffset, ODXDiagnosticLayer activeDiagLayer, 
            ODXParam requestResponseParamDefinition, ByteArrayDecoder bad, byte[] requestMessage)
        {
            object rawValue;
            ODXCommException rawValueConversionException;
            object codedValue = codedType.evaluatePDU(r, byteOffset, bitOffset,
                bad, out rawValue, out rawValueConversionException);

            if (r.Error != null)
            {
                return;
            }

            // This call is not inside a try, so an exception from getConstraintInfo leaves
            // evaluatePDU.
            ConstraintInfo constraintInfo = constraints == null || codedValue == null ? null : constraints.getConstraintInfo(codedValue);

            // A raw-value conversion problem replaces the constraint info with NOT_VALID/ENCODING.
            // The exception is a result from the CONSTR_SCALE checkpoint, which is kept.
            if (rawValueConversionException != null && (constraintInfo == null ||
                constraintInfo.CheckPoint != ODXConstraints.CheckPoint.CONSTR_SCALE))
            {
                constraintInfo = new ConstraintInfo(ODXConstraints.Validity.NOT_VALID,
                    ODXConstraints.CheckPoint.ENCODING, rawValueConversionException.Message);
            }

            object physicalValue = null;

            if (codedValue != null)
            {
                try
                {
                    string compuScaleNotFoundText;
                    physicalValue = codedValueToPhysicalValue(codedValue, out compuScaleNotFoundText);
                    if (!String.IsNullOrEmpty(compuScaleNotFoundText))
                    {
                        // Beim Bestimmen des physikalischen Wertes aus dem kodierten
                        // konnte keine CompuScale gefunden werden, obwohl bei dem 
                        // DOP eine CompuScale angegeben war

                        if (constraintInfo == null || (constraintInfo != null &&
                            constraintInfo.CheckPoint == ODXConstraints.CheckPoint.NULL &&
                            constraintInfo.Validity == ODXConstraints.Validity.NULL))
                        {
                            constraintInfo = new ConstraintInfo(ODXConstraints.Validity.NOT_VALID, ODXConstraints.CheckPoint.COMPU_SCALE, compuScaleNotFoundText);
                        }
                    }
                }
                catch (ODXCompuScaleNotFoundException)
                {
                    // Beim Bestimmen des physikalischen Wertes aus dem kodierten
                    // konnte keine CompuScale gefunden werden, obwohl bei dem 
                    // DOP eine CompuScale angegeben war

                    if (constraintInfo == null || (constraintInfo != null &&
                        constraintInfo.CheckPoint == ODXConstraints.CheckPoint.NULL &&
                        constraintInfo.Validity == ODXConstraints.Validity.NULL))
                    {
                        constraintInfo = new ConstraintInfo(ODXConstraints.Validity.NOT_VALID, ODXConstraints.CheckPoint.COMPU_SCALE, "keine CompuScale");
                    }
                }
                catch (Exception)
                {
                    // Bleibt physicalValue auf null
                }
            }
        
            // When no constraints and no errors produced info, the value is reported as VALID at
            // CONSTR_MASTER.
            if (constraintInfo == null)
            {
                constraintInfo = new ConstraintInfo(ODXConstraints.Validity.VALID, ODXConstraints.CheckPoint.CONSTR_MASTER,
                    "keine Constraints");
            }

            RequestResponseData.DataObject dObj;
            // After a raw conversion failure, only the raw value is stored. Coded and physical
            // values are omitted.
            if (rawValueConversionException != null)
            {
                dObj = new RequestResponseData.DataObject(paramNamePrefix, isInMuxStruct, isInTableStruct,
                    rawValue);
                dObj.setConstraintInfo(constraintInfo);
            }
            else
            {
                dObj = new RequestResponseData.DataObject(paramNamePrefix, isInMuxStruct, isInTableStruct,
                    physicalValue, codedValue, constraintInfo);
            }

            dObj.setLinksToDataDefinitionValue(this, requestResponseParamDefinition);

            r.Values.add(dObj);
        }

        // Hilfsfunktion zur Konvertierung kodierter Datentyp in physikalischen
        public static ODXDiagCodedType.CodedDataType GetEquivalentCodedType(PhysicalDataType physicalType)
        {
            switch (physicalType)
            {
                case PhysicalDataType.BYTEFIELD: return ODXDiagCodedType.CodedDataType.BYTEFIELD;
                case PhysicalDataType.FLOAT32: return ODXDiagCodedType.CodedDataType.FLOAT32;
                case PhysicalDataType.FLOAT64: return ODXDiagCodedType.CodedDataType.FLOAT64;
                case PhysicalDataType.INT32: return ODXDiagCodedType.CodedDataType.INT32;
                case PhysicalDataType.UINT32: return ODXDiagCodedType.CodedDataType.UINT32;
                case PhysicalDataType.UNICODE2STRING: return ODXDiagCodedType.CodedDataType.ASCIISTRING;
                default: throw new Exception("Unbekannter PhysicalType (" + physicalType + ")");
            }
        }

        /// <summary>
        /// The boolean DOP is backed by UINT32. The instance is created on the first call and
        /// reused afterwards.
        /// </summary>
        public static ODXDataObjectProperty GetInternDOP_Bool()
        {
            return DOP_BOOL ?? (DOP_BOOL = new ODXDataObjectProperty("BOOL", "DOP_bool", PhysicalDataType.UINT32));
        }

        public static ODXDataObjectProperty GetInternDOP_Int()
        {
            return DOP_INT ?? (DOP_INT = new ODXDataObjectProperty("INT", "DOP_int", PhysicalDataType.INT32));
        }

        public static ODXDataObjectProperty GetInternDOP_Double()
        {
            return DOP_DOUBLE ?? (DOP_DOUBLE = new ODXDataObjectProperty("FLOAT", "DOP_double", PhysicalDataType.FLOAT64));
        }

        public static ODXDataObjectProperty GetInternOP_String()
        {
            return DOP_STRING ?? (DOP_STRING = new ODXDataObjectProperty("STRING", "DOP_string", PhysicalDataType.UNICODE2STRING));
        }
    }
}
