using System;
using System.Xml;
using PelteNix.Tools;


namespace PelteNix.ODXData
{
    /// <summary>
    /// Stehen die fuer eine Rechenvorschrift zur Umrechnung der codierten Werte in Anzeigewerte und umgekehrt zur Verfuegung.
    /// Diese definieren die Methode zur Berechnung von physischen Werten aus konvertierten internen Werten.
    /// </summary>
    public class ODXCompuScale : ODXBase
    {
        #region Fields

        private readonly ODXCompuMethod.ODXCompuMethodType compuMethodType;
        private readonly ODXIntervalType lowerLimitType = ODXIntervalType.INFINITE;
        private readonly ODXIntervalType upperLimitType = ODXIntervalType.INFINITE;
        private readonly ODXDiagCodedType limitDataType;
        private readonly object lowerLimit, upperLimit;
        private readonly string text;
        private readonly bool isInverseValuePresent;
        private readonly double inverseValue;
        private readonly double[] vNumerators = new double[0];
        private readonly double[] vDenominators = new double[0];
        private readonly double[] vNs;
        private readonly double[] vDs;

        #endregion

        #region Properties

        public ODXIntervalType LowerLimitType
        {
            get
            {
                return lowerLimitType;
            }
        }

        public ODXIntervalType UpperLimitType
        {
            get
            {
                return upperLimitType;
            }
        }

        public ODXDiagCodedType LimitDataType
        {
            get
            {
                return limitDataType;
            }
        }

        /// <summary>
        /// Untere Grenze als raw-Wert.
        /// </summary>
        public object LowerLimit
        {
            get
            {
                return lowerLimit;
            }
        }

        /// <summary>
        /// Obere Grenze als raw-Wert.
        /// </summary>
        public object UpperLimit
        {
            get
            {
                return upperLimit;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
        }

        public bool IsInverseValuePresent
        {
            get
            {
                return isInverseValuePresent;
            }
        }

        public double InverseValue
        {
            get
            {
                return inverseValue;
            }
        }

        public double[] VNs
        {
            get
            {
                return vNumerators;
            }
        }

        public double[] VDs
        {
            get
            {
                return vDenominators;
            }
        }

        #endregion
        #region C'Tor

        internal ODXCompuScale(ODXElement parentElem, XmlNode parentXmlNode, ODXCompuMethod.ODXCompuMethodType compuMethod, ODXDiagCodedType limitDataType, bool hasMoreThanOneScales)
            : base(parentElem)
        {
            this.compuMethodType = compuMethod;
            this.limitDataType = limitDataType;
            // Prüfen ob die "gegebene" CompuMethod unterstützt wird
            if (compuMethodType != ODXCompuMethod.ODXCompuMethodType.TEXTTABLE && compuMethodType != ODXCompuMethod.ODXCompuMethodType.LINEAR && compuMethodType != ODXCompuMethod.ODXCompuMethodType.SCALELINEAR && compuMethodType != ODXCompuMethod.ODXCompuMethodType.RATFUNC && compuMethodType != ODXCompuMethod.ODXCompuMethodType.SCALERATFUNC)
                throw new ArgumentException("ODXCompuScale (von Element \"" + ParentElem.ToIdString() + "\") ist nicht für die CompuMethod " + compuMethodType + " implementiert");
            // Ist die CodedType ein String/ByteField muss die CompuMethod TEXTTABLE sein
            if (!this.limitDataType.IsNumeric && compuMethodType != ODXCompuMethod.ODXCompuMethodType.TEXTTABLE)
                throw new ArgumentException("ODXCompuScale (von Element \"" + ParentElem.ToIdString() + "\") hat keine Zahlen als CodedType und die CompuMethod ist vom Typ " + compuMethodType + " und nicht vom Typ TEXTTABLE");

            XmlNode compuScaleXmlNode = this.getChildNode_withEx(parentXmlNode, "COMPU-SCALE");

            // Lese die Grenzen ein
            XmlNode lowerLimitXmlNode = getChildNode(compuScaleXmlNode, "LOWER-LIMIT");
            string lowerLimitString = null;

            if (lowerLimitXmlNode == null)
            {
                // Bei der CompuMethod vom Typ TEXTTABLE ist eine Lower-Limit Angabe in einer Compu-Scale verpflichtend
                if (compuMethodType == ODXCompuMethod.ODXCompuMethodType.TEXTTABLE)
                    throw new ArgumentException("ODXCompuScale (von Element \"" + ParentElem.ToIdString() + "\") hat keine Angabe für LOWER-LIMIT aber ist vom Typ TEXTTABLE");

                // Ist die CompuMethod nicht vom Typ TEXTTABLE und hat mehr als 1 Compu-Scale MÜSSEN die Compu-Scales ein LOWER-LIMIT haben (ODX 2.0.0, Seite 246)
                if (hasMoreThanOneScales)
                    throw new ArgumentException("ODXCompuScale (von Element \"" + ParentElem.ToIdString() + "\") hat keine Angabe für LOWER-LIMIT aber die CompuMethod hat mehr als eine Scale");
            }
            else
            {
                // Lese den Intervall-Typ
                lowerLimitType = (ODXIntervalType)this.readEnumValueFromAttribute(lowerLimitXmlNode, "INTERVAL-TYPE", typeof(ODXIntervalType), ODXIntervalType.CLOSED);
                if (lowerLimitType == ODXIntervalType.CLOSED || lowerLimitType == ODXIntervalType.OPEN)
                {
                    lowerLimitString = readXmlAtomWithEx(compuScaleXmlNode, "LOWER-LIMIT");

                    if (this.limitDataType.IsNumeric)
                        this.lowerLimit = Convert.ToDouble(lowerLimitString, OODXNUMBERFORMATINFO);
                    else
                        if (this.limitDataType.BaseDataType == ODXDiagCodedType.CodedDataType.BYTEFIELD)
                            this.lowerLimit = Coder.HexStringToByteArray(lowerLimitString);
                        else
                            this.lowerLimit = lowerLimitString;
                }
            }

            XmlNode upperLimitXmlNode = getChildNode(compuScaleXmlNode, "UPPER-LIMIT");
            string upperLimitString = null;
            if (upperLimitXmlNode != null)
            {
                // Wenn die CompuScale ein "UPPER-LIMIT" hat, muss ein "LOWER-LIMIT" vorhanden sein
                if (lowerLimitXmlNode == null)
                    throw new ArgumentException("ODXCompuScale (von Element \"" + ParentElem.ToIdString() + "\") hat eine Angabe für UPPER-LIMIT, aber keine für LOWER-LIMIT");

                // Lese den Intervall-Typ
                upperLimitType = (ODXIntervalType)this.readEnumValueFromAttribute(upperLimitXmlNode, "INTERVAL-TYPE", typeof(ODXIntervalType), ODXIntervalType.CLOSED);

                // Lese den Wert
                upperLimitString = readXmlAtomWithEx(compuScaleXmlNode, "UPPER-LIMIT");
            }
            // Bei der CompuMethod vom Typ LINEAR, SCALELINEAR, RATFUNC oder SCALERATFUNC muss kein UPPER-LIMIT vorhanden sein (ODX 2.0.0, Seite 249), dann muss das lower-Limit vom Typ CLOSED sein
            if ((upperLimitXmlNode == null) && (lowerLimitXmlNode != null))
            {
                if (lowerLimitType != ODXIntervalType.CLOSED)
                    throw new ArgumentException("ODXCompuScale (von Element \"" + ParentElem.ToIdString() + "\") hat keine Upper-Limit-Angabe aber ein Lower-Limit vom Typ " + lowerLimitType + " und nicht vom Typ CLOSED");
                this.upperLimitType = ODXIntervalType.CLOSED;
                upperLimitString = lowerLimitString;
            }

            if (upperLimitString != null)
            {
                // Wandle Text in UINT32, INT32, FLOAT32, FLOAT64 um
                if (this.limitDataType.IsNumeric)
                    upperLimit = Convert.ToDouble(upperLimitString, OODXNUMBERFORMATINFO);
                else
                    if (this.limitDataType.BaseDataType == ODXDiagCodedType.CodedDataType.BYTEFIELD)
                        this.upperLimit = Coder.HexStringToByteArray(upperLimitString);
                    else
                        this.upperLimit = upperLimitString;
            }

            // Für Strings und ByteFields muss Lower- = Upper-Limit und vom Typ CLOSED sein
            if (!this.limitDataType.IsNumeric)
            {
                if (lowerLimitType != ODXIntervalType.CLOSED)
                    throw new ArgumentException("ODXCompuScale (von Element \"" + ParentElem.ToIdString() + "\") hat keine Zahlen als CodedType aber ein Lower-Limit vom Typ " + lowerLimitType + " und nicht vom Typ CLOSED");
                if (upperLimitType != ODXIntervalType.CLOSED)
                    throw new ArgumentException("ODXCompuScale (von Element \"" + ParentElem.ToIdString() + "\") hat keine Zahlen als CodedType aber ein Upper-Limit vom Typ " + upperLimitType + " und nicht vom Typ CLOSED");
                if (this.limitDataType.BaseDataType == ODXDiagCodedType.CodedDataType.BYTEFIELD)
                {
                    if (ByteArrayTools.CompareByteArrays((byte[])this.lowerLimit, (byte[])this.upperLimit) != 0)
                        throw new ArgumentException("ODXCompuScale (von Element \"" + ParentElem.ToIdString() + "\") hat ByteArray als CodedType aber das Lower- und Upper-Limit unterscheiden sich (0x" + Coder.ByteArrayToHexString((byte[])this.lowerLimit, "") + " != 0x" + Coder.ByteArrayToHexString((byte[])this.upperLimit, "") + ")");
                }
                else
                    if (((string)this.lowerLimit).CompareTo((string)this.upperLimit) != 0)
                        throw new ArgumentException("ODXCompuScale (von Element \"" + ParentElem.ToIdString() + "\") hat String als CodedType aber das Lower- und Upper-Limit unterscheiden sich (" + this.lowerLimit + " != " + this.upperLimit + ")");
            }

            // Lese den Wert
            if (compuMethodType == ODXCompuMethod.ODXCompuMethodType.TEXTTABLE)
            {
                XmlNode compuConstXmlNode = getChildNode_withEx(compuScaleXmlNode, "COMPU-CONST");
                this.text = readXmlAtomWithEx(compuConstXmlNode, "VT");
            }

            XmlNode compuRationalCoeffsXmlNode = getChildNode(compuScaleXmlNode, "COMPU-RATIONAL-COEFFS");
            if (compuRationalCoeffsXmlNode != null)
            {
                // Lese die Formel
                XmlNode compuNumeratorXmlNode = getChildNode_withEx(compuRationalCoeffsXmlNode, "COMPU-NUMERATOR");
                XmlNodeList vNumeratorNodeList = compuNumeratorXmlNode.SelectNodes("V");
                vNumerators = new double[vNumeratorNodeList.Count];
                for (int i = 0; i < vNumeratorNodeList.Count; i++)
                    vNumerators[i] = Convert.ToDouble(vNumeratorNodeList[i].FirstChild.Value, OODXNUMBERFORMATINFO);

                XmlNode compuDenominatorXmlNode = getChildNode(compuRationalCoeffsXmlNode, "COMPU-DENOMINATOR");
                if (compuDenominatorXmlNode != null)
                {
                    XmlNodeList vDenominatorNodeList = compuDenominatorXmlNode.SelectNodes("V");
                    this.vDenominators = new double[vDenominatorNodeList.Count];
                    bool foundBadNumber = false;
                    for (int i = 0; i < vDenominatorNodeList.Count; i++)
                    {
                        vDenominators[i] = Convert.ToDouble(vDenominatorNodeList[i].FirstChild.Value, OODXNUMBERFORMATINFO);
                        if (vDenominators[i] != 0.0D)
                            foundBadNumber = true;
                    }
                    if (!foundBadNumber)
                        throw new ArgumentException("Die ODXCompuScale (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" hat nur Null-Denominatoren.");
                }
            }

            // Überprüfe die Numeratoren und Denomitatoren
            switch (compuMethodType)
            {
                case ODXCompuMethod.ODXCompuMethodType.TEXTTABLE:
                    if (vNumerators.Length != 0 || vDenominators.Length != 0)
                        throw new ArgumentException("Die ODXCompuScale (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" hat eine ungültige Anzahl Numeratoren und/oder Denominatoren.");
                    break;
                case ODXCompuMethod.ODXCompuMethodType.LINEAR:
                case ODXCompuMethod.ODXCompuMethodType.SCALELINEAR:
                    if (vNumerators.Length != 2 || vDenominators.Length > 1)
                        throw new ArgumentException("Die ODXCompuScale (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" hat eine ungültige Anzahl Numeratoren und/oder Denominatoren.");
                    break;
                case ODXCompuMethod.ODXCompuMethodType.RATFUNC:
                case ODXCompuMethod.ODXCompuMethodType.SCALERATFUNC:
                    if (vNumerators.Length < 1)
                        throw new ArgumentException("Die ODXCompuScale (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" hat keine Numeratoren.");
                    // Denominatoren sind optional, ODX-Standard V2.0.0, Seite 251
                    break;
                default:
                    throw new ArgumentException("Die ODXCompuScale (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" wird bei der Prüfung der Numerator und Denomitator nicht unterstützt.");
            }

            // Fülle die Numeratoren aus (immer vNs[0] + vNs[1] * x + vNs[2] * x² + ...)
            this.vNs = vNumerators;
            if (vNs.Length < 2)
            {
                vNs = new double[2];
                for (int i = 0; i < vNumerators.Length; i++)
                    vNs[i] = vNumerators[i];
            }
            // Fülle die Denominatoren aus (immer vDs[0] + vDs[1] * x + vDs[2] * x² + ...)
            this.vDs = vDenominators;
            if (vDs.Length < 2)
            {
                vDs = new double[2];
                vDs[0] = 1.0D;
                vDs[1] = 0;
                for (int i = 0; i < vDenominators.Length; i++)
                    vDs[i] = vDenominators[i];
            }

            // Lese die Inverse-Value ein (ODX-Standard V2.2.0, S. 251)
            if (this.limitDataType.IsNumeric) // Wird laut Standard nur für numerische Compu-Scales erwartet
            {
                XmlNode compuInverseValueXmlNode = getChildNode(compuScaleXmlNode, "COMPU-INVERSE-VALUE");
                if (compuInverseValueXmlNode != null)
                {
                    this.inverseValue = Convert.ToDouble(readXmlAtomWithEx(compuInverseValueXmlNode, "V"), OODXNUMBERFORMATINFO);
                    this.isInverseValuePresent = true;
                }

                // Strich muss komplett oder COMPU-INVERSE-VALUE angegeben sein (ODX-Standard V2.2.0, Abbildung 225: ist vl=0 ist eine COMPU-INVERSE-VALUE erforderlich)
                if ((compuMethodType == ODXCompuMethod.ODXCompuMethodType.LINEAR) || (compuMethodType == ODXCompuMethod.ODXCompuMethodType.SCALELINEAR))
                    if ((this.vNs[1] == 0) && (!this.isInverseValuePresent))
                        throw new ArgumentException("Die ODXCompuScale von \"" + ParentElem.ToIdString() + "\" ist " + compuMethodType + ", aber vN1 ist 0 und es ist kein Inverse-Value angegeben.");
            }
        }

        #endregion // C'Tor - Ende

        #region Public / Internal Methods

        /// <summary>
        /// Überprüft ob der codierte Wert von der Compu-Scale gemeint ist (Überprüfung des Wertebereiches).
        /// Wie codedValue: Wandelt einen kodierten Wert (raw) in einen physikalischen Wert um. ByteField als byte[], ASCIISTRING als string, INT32 als int, UINT32 als uint, FLOAT32 als float, FLOAT64 als double.
        /// </summary>
        internal bool amIMeant(object codedValue)
        {
            if (limitDataType.IsNumeric)
            {
                // Versuche den Wert in Double zu konvertieren
                if (!Coder.ObjectIsSupportedNumericForCodedOrPhysicalValue(codedValue))
                    throw new ArgumentException("Typ ist kein unterstützter Zahlen-Typen");
                double codedValueD;
                try
                {
                    codedValueD = Convert.ToDouble(codedValue);
                }
                catch (Exception e)
                {
                    throw new ArgumentException("Wert kann nicht in Double konvertiert werden: " + e.Message);
                }

                // Prüfe ob der Wert zwischen Lower- (ggf. vorhanden) und Upper-Limit liegt
                return ODXInterval.IsNumericIntervalMeant(codedValueD, this.lowerLimitType, this.lowerLimit, this.upperLimitType, this.upperLimit);
            }
            // ByteFields müssen einen byte[]-Typ als codedValue haben, der vom Inhalt identisch zum byte[]-Wert der Compu-Scale ist (also nur der Inhalt muss identisch sein)
            else if (limitDataType.BaseDataType == ODXDiagCodedType.CodedDataType.BYTEFIELD)
            {
                if (!(codedValue is byte[]))
                    throw new ArgumentException("Typ ist kein unterstützter ByteArray-Typ");
                // ByteArrays verwenden wir die lower-Limit um zu prüfen, da upper- und lower-Limit identisch sein MÜSSEN
                return ByteArrayTools.CompareByteArrays((byte[])this.lowerLimit, (byte[])codedValue) == 0;
            }
            // Strings müssen einen string-Typ als codedValue haben, der dem Wert der Compu-Scale vom Inhalt her gleichen muss
            else
            {
                if (!(codedValue is string))
                    throw new ArgumentException("Typ ist kein unterstützter String-Typ");
                // Strings verwenden wir die lower-Limit um zu prüfen, da upper- und lower-Limit identisch sein MÜSSEN
                return ((string)this.lowerLimit).CompareTo((string)codedValue) == 0;
            }
        }

        /// <summary>
        /// Wandelt einen kodierten Wert (raw) in einen physikalischen Wert um. ByteField als byte[], ASCIISTRING als string, INT32 als int, UINT32 als uint, FLOAT32 als float, FLOAT64 als double.
        /// </summary>
        internal object codedValueToPhysicalValue(object codedValue)
        {
            bool meant = amIMeant(codedValue);
            if (!meant)
                return null;

            switch (compuMethodType)
            {
                case ODXCompuMethod.ODXCompuMethodType.TEXTTABLE:
                    return this.text;
                case ODXCompuMethod.ODXCompuMethodType.LINEAR:
                case ODXCompuMethod.ODXCompuMethodType.SCALELINEAR:
                case ODXCompuMethod.ODXCompuMethodType.RATFUNC:
                case ODXCompuMethod.ODXCompuMethodType.SCALERATFUNC:
                    // Zähler
                    double codedValueD = Convert.ToDouble(codedValue);
                    double zaehler = vNs[0] + (vNs[1] * codedValueD);
                    for (int exponent = 2; exponent < vNs.Length; exponent++)
                        zaehler += vNs[exponent] * Math.Pow(codedValueD, exponent);

                    // Nenner
                    double nenner = vDs[0] + (vDs[1] * codedValueD);
                    for (int exponent = 2; exponent < vDs.Length; exponent++)
                        nenner += vDs[exponent] * Math.Pow(codedValueD, exponent);

                    return (zaehler / nenner);
                default:
                    throw new Exception("\"codedValueToPhysicalValue()\" ist für diese CompuMethod nicht implementiert");
            }
        }

        /// <summary>
        /// Wandelt einen physikalischen Wert in einen kodierten Wert (raw) um. byte[] als ByteField, string als ASCIISTRING, int als INT32, uint als UINT32, float als FLOAT32, double als FLOAT64.
        /// </summary>
        internal object physicalValueToCodedValue(object physicalValue)
        {
            switch (compuMethodType)
            {
                case ODXCompuMethod.ODXCompuMethodType.TEXTTABLE:
                    // Typ muss string sein
                    if (!(physicalValue is string))
                        throw new ArgumentException("Physikalischer Wert \"" + physicalValue + "\" vom Typ \"" + physicalValue.GetType().Name + "\" wird von ODXCompuScale (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" in \"physicalValueToCodedValue()\" nicht unterstützt.");

                    // Gleich der text-Value?
                    if (((string)physicalValue).CompareTo(this.text) == 0)
                    {
                        if (isInverseValuePresent)
                            return this.inverseValue;
                        else
                            return this.lowerLimit;
                    }

                    return null;
                case ODXCompuMethod.ODXCompuMethodType.LINEAR:
                case ODXCompuMethod.ODXCompuMethodType.SCALELINEAR:
                    // Betrachte nicht die Strichgleichung, wenn vN1 = 0, dann ist die Strichgleichung nicht umkehrbar
                    if (this.vNs[1] == 0d)
                    {
                        // Prüfe, ob ein "COMPU-INVERSE-VALUE" vorhanden ist
                        if (isInverseValuePresent)
                            return this.inverseValue;
                        else
                            return this.lowerLimit;
                    }
                    // Ansonsten gelten die gleichen Regeln wie für RATFUNC und SCALERATFUNC
                    goto case ODXCompuMethod.ODXCompuMethodType.RATFUNC;

                case ODXCompuMethod.ODXCompuMethodType.RATFUNC:
                case ODXCompuMethod.ODXCompuMethodType.SCALERATFUNC:

                    // Numeratoren und/oder Denomitatoren mit mehr als 2 Werten werden aktuell nicht umgekehrt (Standard schreibt mind. 1 Wert vor)
                    if ((this.vNs.Length > 2) || (this.vDs.Length > 2))
                        throw new ArgumentException("Umkehrung der Funktion nicht möglich");

                    // Typ muss int, uint, float oder double sein
                    if (!Coder.ObjectIsSupportedNumericForCodedOrPhysicalValue(physicalValue))
                        throw new ArgumentException("Typ ist kein unterstützter Zahlen-Typen");

                    // Double des Wertes
                    double physDouble = Convert.ToDouble(physicalValue);

                    // Inverse-RationalFunction
                    // vN0 ist der "Achsenabschnitt", vN1 die Steigung
                    // -vN0 + vD0 * (p)
                    // ----------------- = kod
                    // vN1 - vD1 * (p)
                    double hypotheticalCodedValue;
                    try
                    {
                        hypotheticalCodedValue = (((-vNs[0]) + (this.vDs[0] * physDouble)) / (this.vNs[1] + (-this.vDs[1] * physDouble)));
                        if (double.IsInfinity(hypotheticalCodedValue) || double.IsNaN(hypotheticalCodedValue))
                            return null;
                    }
                    catch (Exception)
                    {
                        return null;
                    }

                    // Prüft ob der Wert in den Grenzen liegt
                    if (!amIMeant(hypotheticalCodedValue))
                        return null;
                    else
                        return hypotheticalCodedValue;
                default:
                    throw new Exception("Die ODXCompuScale (Typ: " + compuMethodType + ") von \"" + ParentElem.ToIdString() + "\" implementiert \"physicalValueToCodedValue()\" nicht.");
            }
        }

        #endregion //Public / Internal Methods - Ende
    }
}
