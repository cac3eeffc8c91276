/*
 * Converts values between coded and physical form according to an ODX COMPU-METHOD read from XML.
 * The constructor reads CATEGORY, checks it against the data object property's coded and physical
 * types, and builds the ODXCompuScale collection from COMPU-INTERNAL-TO-PHYS. It then enforces how
 * many scales each category allows and, for TEXTTABLE, reads an optional default text. IDENTICAL
 * conversions are plain casts. Every other category asks each scale in turn, and the first
 * non-null answer wins.
 */
using System;
using System.Linq;
using System.Xml;
using PelteNix.Tools;


namespace PelteNix.ODXData
{
    /// <summary>
    /// Stehen die fuer eine Rechenvorschrift zur Umrechnung der codierten Werte in Anzeigewerte und umgekehrt zur Verfuegung.
    /// Diese definieren die Methode zur Berechnung von physischen Werten aus konvertierten internen Werten.
    /// </summary>
    public class ODXCompuMethod : ODXBase
    {
        /// <summary>
        /// Lists the CATEGORY texts in the same order as ODXCompuMethodType. The hyphenated texts
        /// such as SCALE-LINEAR stand for the enum members spelled without hyphens, so both lists
        /// must be changed together.
        /// </summary>
        private static readonly string[] ENUM_CompuMethodType = { "IDENTICAL", "TEXTTABLE", "LINEAR", "SCALE-LINEAR", "RAT-FUNC", "SCALE-RAT-FUNC" };
        /// <summary>
        /// Typ der Rechenvorschrift
        /// </summary>
        public enum ODXCompuMethodType { IDENTICAL, TEXTTABLE, LINEAR, SCALELINEAR, RATFUNC, SCALERATFUNC };

        #region Fields

        /// <summary>
        /// Supplies the coded and physical types used for the category checks and the IDENTICAL
        /// casts. Its CodedType is also handed to every scale as the data type of that scale's
        /// limits.
        /// </summary>
        private ODXDataObjectProperty dop;
        /// <summary>
        /// Typ der Rechenvorschrift
        /// </summary>
        private ODXCompuMethodType compuMethodType;
        /// <summary>
        /// Wert-Zuordnungen, Rechenvorschriften
        /// </summary>
        private ODXGenericCollection<ODXCompuScale> compuScales;
        /// <summary>
        /// Physikalischer Wert, der zu benutzen ist, wenn weder der kodierte Wert einem physikalischen Wert, erhalten durch Formel, noch durch Aufzählung, zugeordnet werden kann.
        /// </summary>
        private string texttableDefaultPhysValue;
        /// <summary>
        /// True only when COMPU-SCALES holds more than one COMPU-SCALE. ODXCompuScale then rejects
        /// any scale without a LOWER-LIMIT. It stays false when the COMPU-SCALES node is absent and
        /// in the IDENTICAL-only constructor.
        /// </summary>
        private bool hasMoreThanOneScales;

        #endregion

        #region Properties

        public ODXCompuMethodType CompuMethodType
        {
            get
            {
                return compuMethodType;
            }
        }

        public ODXGenericCollection<ODXCompuScale> CompuScales
        {
            get
            {
                return compuScales;
            }
        }

        public string TexttableDefaultPhysValue
        {
            get
            {
                return texttableDefaultPhysValue;
            }
        }

        #endregion

        #region C'Tor

        /// <summary>
        /// Throws while building if the category does not fit the types, if the scale count is
        /// wrong, or if any scale fails its own checks. A constructed object therefore always has a
        /// consistent category, types and scales.
        /// </summary>
        internal ODXCompuMethod(ODXElement parentElem, XmlNode compuMethodXmlNode, ODXDataObjectProperty dop) : base(parentElem)
        {
            this.dop = dop;
            // Lese den Typ
            this.compuMethodType = (ODXCompuMethodType)readEnumValueFromChild_withEx(compuMethodXmlNode, "CATEGORY", ENUM_CompuMethodType);
            // Prüfe ob der Physical und Coded zum Typ passen
            switch (compuMethodType)
            {
                // IDENTICAL only casts the value through unchanged. The physical type must
                // therefore be exactly the physical equivalent of the coded base type.
                case ODXCompuMethodType.IDENTICAL:
                    // Coded- und Physical-Type müssen gleich sein
                    if (this.dop.PhysicalType != ODXDiagCodedType.getEquivalentPhysicalType(this.dop.CodedType.BaseDataType))
                        throw new Exception("Die ODXCompuMethod von \"" + ParentElem.ToIdString() + "\" mit Typ \"" + compuMethodType + "\" wird auf ungleiche Coded- und Physical-Types angewendet (" + this.dop.CodedType.BaseDataType + "!=" + this.dop.PhysicalType + ").");
                    break;
                // TEXTTABLE scales return their COMPU-CONST text, so the physical side must be a
                // string type.
                case ODXCompuMethodType.TEXTTABLE:
                    if (!this.dop.PhysicalTypeIsString)
                        throw new Exception("Die ODXCompuMethod von \"" + ParentElem.ToIdString() + "\" mit Typ \"" + compuMethodType + "\" wird auf einen ungültigen Physical-Type (" + this.dop.PhysicalType + ") angewendet.");
                    break;
                // The four formula categories compute doubles from polynomials, so both the coded
                // side and the physical side must be numeric.
                case ODXCompuMethodType.LINEAR:
                case ODXCompuMethodType.SCALELINEAR:
                case ODXCompuMethodType.RATFUNC:
                case ODXCompuMethodType.SCALERATFUNC:
                    if (!this.dop.CodedTypeIsNumeric)
                        throw new Exception("Die ODXCompuMethod von \"" + ParentElem.ToIdString() + "\" mit Typ \"" + compuMethodType + "\" wird auf einen ungültigen Coded-Type (" + this.dop.CodedType.BaseDataType + ") angewendet.");
                    if (!this.dop.PhysicalTypeIsNumeric)
                        throw new Exception("Die ODXCompuMethod von \"" + ParentElem.ToIdString() + "\" mit Typ \"" + compuMethodType + "\" wird auf einen ungültigen Physical-Type (" + this.dop.PhysicalType + ") angewendet.");
                    break;
                default:
                    throw new Exception("Die ODXCompuMethod von \"" + ParentElem.ToIdString() + "\" hat einen unbekannten Typ (" + compuMethodType + ")");
            }
            // Without COMPU-INTERNAL-TO-PHYS the collection is empty. That passes the count check
            // below only for IDENTICAL.
            XmlNode xmlNode_compuInternalToPhys = getChildNode(compuMethodXmlNode, "COMPU-INTERNAL-TO-PHYS");
            if (xmlNode_compuInternalToPhys == null)
                compuScales = new ODXGenericCollection<ODXCompuScale>(parentElem, "COMPU-SCALES");
            else
            {
                // The flag is taken from the raw XML before the collection is built, because
                // createCompuScale hands it to each ODXCompuScale.
                XmlNode compuScalesXmlNode = xmlNode_compuInternalToPhys.SelectSingleNode("COMPU-SCALES");
                if (compuScalesXmlNode != null)
                    this.hasMoreThanOneScales = (compuScalesXmlNode.SelectNodes("COMPU-SCALE").Count > 1);

                compuScales = new ODXGenericCollection<ODXCompuScale>(parentElem, xmlNode_compuInternalToPhys, "COMPU-SCALES", "COMPU-SCALE", new ODXGenericCollection<ODXCompuScale>.ODXItemReader(createCompuScale));
            }

            // Allowed scale counts: IDENTICAL 0; LINEAR and RATFUNC exactly 1; TEXTTABLE,
            // SCALELINEAR and SCALERATFUNC at least 1. ok_number only feeds the error text.
            bool wrongNumberOfScales = false;
            string ok_number = null;
            switch (compuMethodType)
            {
                case ODXCompuMethodType.IDENTICAL:
                    if (compuScales.Count != 0)
                    {
                        wrongNumberOfScales = true;
                        ok_number = "0";
                    }
                    break;
                case ODXCompuMethodType.TEXTTABLE:
                    if (compuScales.Count < 1)
                    {
                        wrongNumberOfScales = true;
                        ok_number = "mind. 1";
                    }
                    break;
                case ODXCompuMethodType.LINEAR:
                    if (compuScales.Count != 1)
                    {
                        wrongNumberOfScales = true;
                        ok_number = "genau 1";
                    }
                    break;
                case ODXCompuMethodType.SCALELINEAR:
                    if (compuScales.Count < 1)
                    {
                        wrongNumberOfScales = true;
                        ok_number = "mind. 1";
                    }
                    break;
                case ODXCompuMethodType.RATFUNC:
                    if (compuScales.Count != 1)
                    {
                        wrongNumberOfScales = true;
                        ok_number = "genau 1";
                    }
                    break;
                case ODXCompuMethodType.SCALERATFUNC:
                    if (compuScales.Count < 1)
                    {
                        wrongNumberOfScales = true;
                        ok_number = "mind. 1";
                    }
                    break;
                default:
                    throw new Exception("Die ODXCompuMethod von \"" + ParentElem.ToIdString() + "\" hat einen unbekannten Typ (" + compuMethodType + ")");
            }
            // For example, a LINEAR method with two scales fails with "besitzt 2 Compu-Scales,
            // statt genau 1."
            if (wrongNumberOfScales)
                throw new ArgumentException("Die ODXCompuMethod von \"" + ParentElem.ToIdString() + "\" ist vom Typ " + compuMethodType + " und besitzt " + compuScales.Count + " Compu-Scales, statt " + ok_number + ".");

            // COMPU-DEFAULT-VALUE darf bei der CompuMethod-TEXTTABLE im COMPU-INTERNAL-TO-PHYS-Abschnitt vorhanden sein
            if (compuMethodType == ODXCompuMethodType.TEXTTABLE)
                if (xmlNode_compuInternalToPhys != null)
                {
                    // A COMPU-DEFAULT-VALUE is read only for TEXTTABLE. Other categories ignore
                    // it, and its VT text becomes the fallback for unmatched coded values.
                    XmlNode childNode = getChildNode(xmlNode_compuInternalToPhys, "COMPU-DEFAULT-VALUE");
                    if (childNode != null)
                        this.texttableDefaultPhysValue = readXmlAtomWithEx(childNode, "VT");
                }
        }

        /// <summary>
        /// Item reader given to the collection. Each scale receives the parent element, the
        /// category, the coded type as its limit type, and the multi-scale flag.
        /// </summary>
        private ODXCompuScale createCompuScale(XmlNode parentXmlNode)
        {
            return new ODXCompuScale(ParentElem, parentXmlNode, compuMethodType, dop.CodedType, hasMoreThanOneScales);
        }

        /// <summary>
        /// Erstellt eine CompuMethod vom Typ IDENTICAL.
        /// </summary>
        internal ODXCompuMethod(ODXElement parentElem, ODXDataObjectProperty dop) : base(parentElem) 
        {
            // Builds an IDENTICAL method without XML and without the type checks. The empty
            // collection matches the IDENTICAL count rule, and no default text is set.
            this.dop = dop;
            this.compuMethodType = ODXCompuMethodType.IDENTICAL;
            this.compuScales = new ODXGenericCollection<ODXCompuScale>(parentElem, "COMPU-SCALES");
        }
        #endregion // C'Tor - Ende

        #region Public / Internal Methods

        /// <summary>
        /// Wandelt einen kodierten Wert (raw) in einen physikalischen Wert um. ByteField als byte[], ASCIISTRING als string, INT32 als int, UINT32 als uint, FLOAT32 als float, FLOAT64 als double.
        /// </summary>
        public object codedValueToPhysicalValue(object codedValue)
        {
            // Public entry point. It drops the out text, so callers cannot tell a default-text
            // fallback from a real match.
            string compuScaleNotFoundText;
            return codedValueToPhysicalValue(codedValue, out compuScaleNotFoundText);
        }
        /// <summary>
        /// Wandelt einen kodierten Wert (raw) in einen physikalischen Wert um. ByteField als byte[], ASCIISTRING als string, INT32 als int, UINT32 als uint, FLOAT32 als float, FLOAT64 als double.
        /// </summary>
        internal object codedValueToPhysicalValue(object codedValue, out string compuScaleNotFoundText)
        {
            // This is set only when the TEXTTABLE default is returned. Callers of the internal
            // overload use it to recognise a fallback.
            compuScaleNotFoundText = null;
            switch (compuMethodType)
            {
                case ODXCompuMethodType.IDENTICAL:
                    {
                        try
                        {
                            // Unboxing casts need the exact boxed type. For example, a boxed int
                            // given to a FLOAT64 coded type raises InvalidCastException. Both that
                            // and an unknown type are rethrown below as ArgumentException.
                            switch (dop.CodedType.BaseDataType)
                            {
                                case ODXDiagCodedType.CodedDataType.ASCIISTRING:
                                    return (string)codedValue;
                                case ODXDiagCodedType.CodedDataType.BYTEFIELD:
                                    return (byte[])codedValue;
                                case ODXDiagCodedType.CodedDataType.FLOAT32:
                                    return (float)codedValue;
                                case ODXDiagCodedType.CodedDataType.FLOAT64:
                                    return (double)codedValue;
                                case ODXDiagCodedType.CodedDataType.INT32:
                                    return (int)codedValue;
                                case ODXDiagCodedType.CodedDataType.UINT32:
                                    return (uint)codedValue;
                                default:
                                    throw new Exception("Die Compu-Method (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" kennt den CodedType \"" + dop.CodedType.BaseDataType + "\" nicht.");
                            }
                        }
                        catch (Exception e)
                        {
                            throw new ArgumentException("Die Compu-Method (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" kann den kodierten Wert \"" + codedValue + "\" mit Typ \"" + codedValue.GetType().Name + "\" nicht konvertieren: " + e.Message);
                        }
                    }
                case ODXCompuMethodType.TEXTTABLE:
                case ODXCompuMethodType.LINEAR:
                case ODXCompuMethodType.SCALELINEAR:
                case ODXCompuMethodType.RATFUNC:
                case ODXCompuMethodType.SCALERATFUNC:
                    // Scales are tried in collection order, and a scale returns null when the
                    // value lies outside its interval, so overlapping intervals resolve to the
                    // first one. Example: a LINEAR scale with numerators 10 and 2 and no
                    // denominator (defaulted to 1 and 0) turns coded 5 into (10+2*5)/1 = 20.0,
                    // always as a double.
                    foreach (ODXCompuScale currentCompuScale in compuScales)
                    {
                        object returnPhysicalValue;

                        try
                        {
                            returnPhysicalValue = currentCompuScale.codedValueToPhysicalValue(codedValue);
                        }
                        catch (Exception e)
                        {
                            // Type errors from a scale, such as a string given to a numeric scale,
                            // are wrapped with this method's context. The original message is
                            // kept.
                            throw new ArgumentException("Die Compu-Method (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" kann den kodierten Wert \"" + codedValue + "\" mit Typ \"" + codedValue.GetType().Name + "\" nicht konvertieren: " + e.Message);
                        }

                        if (returnPhysicalValue != null)
                            return returnPhysicalValue;
                    }
                    // An empty default text counts as absent. In that case an unmatched TEXTTABLE
                    // value ends in the not-found exception like the other categories.
                    if (compuMethodType == ODXCompuMethodType.TEXTTABLE && !string.IsNullOrEmpty(this.texttableDefaultPhysValue))
                    {
                        compuScaleNotFoundText = this.texttableDefaultPhysValue;
                        return this.texttableDefaultPhysValue;
                    }
                    // A distinct exception type from the conversion failures above. It marks a
                    // value that no scale's interval covers.
                    throw new ODXCompuScaleNotFoundException("Die Compu-Method (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" besitzt kein Intervall für den kodierten Wert \"" + codedValue + "\".");
                default:
                    throw new Exception("Der Typ (" + compuMethodType + ") der Compu-Method von \"" + ParentElem.ToIdString() + "\" ist unbekannt.");
            }
        }

        /// <summary>
        /// Wandelt einen physikalischen Wert in einen kodierten Wert (raw) um. byte[] als ByteField, string als ASCIISTRING, int als INT32, uint als UINT32, float als FLOAT32, double als FLOAT64.
        /// </summary>
        public object physicalValueToCodedValue(object physicalValue)
        {

            // Mirrors the coded direction but switches on PhysicalType, where strings are
            // UNICODE2STRING. The same exact-type unboxing rule applies.
            switch (compuMethodType)
            {
                case ODXCompuMethodType.IDENTICAL:
                    {
                        try
                        {
                            switch (dop.PhysicalType)
                            {
                                case ODXDataObjectProperty.PhysicalDataType.UNICODE2STRING:
                                    return (string)physicalValue;
                                case ODXDataObjectProperty.PhysicalDataType.BYTEFIELD:
                                    return (byte[])physicalValue;
                                case ODXDataObjectProperty.PhysicalDataType.FLOAT32:
                                    return (float)physicalValue;
                                case ODXDataObjectProperty.PhysicalDataType.FLOAT64:
                                    return (double)physicalValue;
                                case ODXDataObjectProperty.PhysicalDataType.INT32:
                                    return (int)physicalValue;
                                case ODXDataObjectProperty.PhysicalDataType.UINT32:
                                    return (uint)physicalValue;
                                default:
                                    throw new Exception("Die Compu-Method (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" kennt den PhysicalType \"" + dop.PhysicalType + "\" nicht.");
                            }
                        }
                        catch (Exception e)
                        {
                            throw new ArgumentException("Die Compu-Method (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" kann den physikalischen Wert \"" + physicalValue + "\" mit Typ \"" + physicalValue.GetType().Name + "\" nicht konvertieren: " + e.Message);
                        }
                    }
                case ODXCompuMethodType.TEXTTABLE:
                case ODXCompuMethodType.LINEAR:
                case ODXCompuMethodType.SCALELINEAR:
                case ODXCompuMethodType.RATFUNC:
                case ODXCompuMethodType.SCALERATFUNC:
                    // A TEXTTABLE scale matches by exact text and returns its inverse value or its
                    // lower limit. A formula scale solves the two-term rational form and returns
                    // the result only if it lies inside the scale's interval. Example: numerators
                    // 10 and 2 with default denominator give physical 20 → (-10+1*20)/(2-0*20) =
                    // 5.
                    foreach (ODXCompuScale currentCompuScale in compuScales)
                    {
                        object returnCodedValue;

                        try
                        {
                            returnCodedValue = currentCompuScale.physicalValueToCodedValue(physicalValue);
                        }
                        catch (Exception e)
                        {
                            // Unsupported physical types, or formulas with more than two
                            // coefficients on either side, surface here as ArgumentException with
                            // this method's context.
                            throw new ArgumentException("Die Compu-Method (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" kann den physikalischen Wert \"" + physicalValue + "\" mit Typ \"" + physicalValue.GetType().Name + "\" nicht konvertieren: " + e.Message);
                        }

                        if (returnCodedValue != null)
                            return returnCodedValue;
                    }
                    // Unlike the coded direction, a value that no scale covers raises a plain
                    // ArgumentException here, and no default text is applied.
                    throw new ArgumentException("Die Compu-Method (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" besitzt kein Intervall für den physikalischen Wert \"" + physicalValue + "\".");
                default:
                    // Reached only if the category holds a value outside the six handled members.
                    // Construction already rejects unknown categories for the XML constructor.
                    throw new Exception("Der Typ (" + compuMethodType + ") der Compu-Method von \"" + ParentElem.ToIdString() + "\" ist unbekannt.");
            }
        }

        #endregion //Public / Internal Methods - Ende
    }
}
