using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PelteNix.Tools
{
    public static class Coder
    {
        /// <summary>
        /// Kodiert einen Dezimalwert in den BCD-Code (Jeder Dezimalwert wird mit 4 Bit beschrieben)
        /// </summary>
        /// <param name="value">Wert im Dezimal-Format</param>
        public static UInt32 ToBCDp(UInt32 value)
        {
            return Convert.ToUInt32(value.ToString(), 16);
        }

        /// <summary>
        /// Kodiert den BCD-Wert in einen Dezimal-Wert
        /// </summary>
        /// <param name="value">BCD-Wert</param>
        public static UInt32 FromBCDp(UInt32 value)
        {
            return Convert.ToUInt32(value.ToString("X"), 10);
        }

        /// <summary>
        /// Kodiert einen bitweise als UInt übergebenen Int-Wert wieder in einen Int-Wert um
        /// </summary>
        /// <param name="value">UInt-Wert, der bitweise als Int-Asoziation kodiert wurde</param>
        public static int UIntBitwiseToInt(UInt32 value)
        {
            if (value > int32MaxValue_asUInt32)
                return Int32.MinValue + Convert.ToInt32(value - int32MaxValue_asUInt32 - 1);
            else
                return Convert.ToInt32(value);
        }
        /// <summary>
        /// Kodiert einen Int-Wert bitweise als UInt um
        /// </summary>
        /// <param name="value">Int-Wert</param>
        public static UInt32 IntBitwiseToUInt(Int32 value)
        {
            if (value < 0)
                return Convert.ToUInt32(value - Int32.MinValue) + 1 + int32MaxValue_asUInt32;
            else
                return Convert.ToUInt32(value);
        }

        /// <summary>
        /// Kodiert eine Hex-Zeichenkette in einen UInt-Wert
        /// </summary>
        /// <param name="hexString">Hexadezimale Zeichenkette</param>
        public static UInt32 HexStringToUInt(String hexString)
        {
            return Convert.ToUInt32(hexString, 16);
        }

        /// <summary>
        /// Konvertiert einen String mit hexadezimalen Zeichen in ein Byte-Array
        /// Diese werden als direkte Hexadezimalzeichen umgerechnet, also z.B.: "A2B3C2", "A2 B3 C2", "A2-B3-C2"
        /// </summary>
        /// <param name="hexString">Eingabedaten</param>
        public static byte[] HexStringToByteArray(String hexString)
        {
            //prüft listen Leerzeichen und einige Sonderzeichen als Trenner

            List<byte> byteList = new List<byte>();
            String hexSubString = "";
            foreach(char c in hexString) {
                bool isSeparatorChar;
                switch(c)
                {
                    case ' ':
                    case ',':
                    case '-':
                        isSeparatorChar = true;
                        break;
                    default:
                        isSeparatorChar = false;
                        break;
                }
                if (!isSeparatorChar) {
                    hexSubString += c;
                };

                //Byte ausgeben, falls Trennzeichen gefunden worden ist oder mehr als Bytelänge in Hex (2 Zeichen) erreicht worden ist
                if (isSeparatorChar && hexSubString.Length > 0 || hexSubString.Length == 2)
                {
                    byteList.Add(Convert.ToByte(hexSubString, 16));
                    hexSubString = "";
                }
            }
            // Leftover
            if (hexSubString.Length > 0) {
                byteList.Add(Convert.ToByte(hexSubString, 16));
                hexSubString = "";
            }
            return byteList.ToArray();
        }
        
        /// <summary>
        /// Bitweises Aneinanderhängen des übergebenen Byte-Arrays zu einem Integer-Wert
        /// </summary>
        /// <param name="bytes">Byte-Array mit den Einzelwerten von LSB bis MSB</param>
        public static UInt32 ByteArrayToUInt(byte[] bytes) {
            return ByteArrayToUInt(bytes, 0, bytes.Length);
        }
        /// <summary>
        /// Bitweises Aneinanderhängen des übergebenen Bytes zu einem Integer-Wert
        /// </summary>
        /// <param name="bytes">Byte-Array mit den Einzelwerten von LSB bis MSB</param>
        /// <param name="index">Starte nach diesem Index mit dem Konvertieren</param>
        /// <param name="count">Wandle nur soviele Bytes im Wert um</param>
        public static UInt32 ByteArrayToUInt(byte[] bytes, int index, int count) {
            UInt32 value = 0;

            //Es werden maximal 4 LSB-Bytes verarbeitet
            for (int i = index; i < index + Math.Min(count, 4); i++) {
                value <<= 8;
                value |= bytes[i];
            }

            return value;
        }
        /// <summary>
        /// Kodiert einen Integer-Wert in ein Byte-Array mit beginnenden Least-Significant-Bytes
        /// </summary>
        /// <param name="value">Integer-Wert</param>
        public static byte[] UIntToByteArray(UInt32 value) {

            //Byte-Ergebnis-Liste mit LSB beginnend
            List<byte> bytes = new List<byte>();
 
            //Bild in Einzelbytes auftrennen
            for(; value != 0; value >>= 8) {
                bytes.Add(Convert.ToByte(value & 0xFFu));
            }

            //Byte-Array für volle 0-Aufrufe erstellen
            if (bytes.Count == 0) {
                return new byte[1] { 0 };
            }

            //Zurück geben, da reverse sonst vorher auf Referenz setzt
            byte[] byteArray = bytes.ToArray();
            Array.Reverse(byteArray);
            return byteArray;
        }
        /// <summary>
        /// Kodiert einen UInt_16-Wert in ein Byte-Array mit 2 Bytes
        /// </summary>
        /// <param name="value">UInt_16-Wert</param>
        public static void UIntToByteArray(UInt16 value, byte[] bytes, int index) {
            UIntToByteArray(value, bytes, index, 2);
        }
        /// <summary>
        /// Kodiert einen Integer-Wert in ein Byte-Array mit 4 Bytes
        /// </summary>
        /// <param name="value">Integer-Wert</param>
        public static void UIntToByteArray(UInt32 value, byte[] bytes, int index) {
            UIntToByteArray(value, bytes, index, 4);
        }
        private static void UIntToByteArray(UInt32 value, byte[] bytes, int index, int count) {

            //Bild in Einzelbytes auftrennen
            for(int i = 0; i < count; i++) {
                bytes[index + count - 1 - i] = Convert.ToByte(value & 0xFFu);
                value >>= 8;
            }
        }
        /// <summary>
        /// Konvertiert einen UInt-Wert in eine hexadezimale Zeichenkette
        /// </summary>
        /// <param name="value">UInt-Wert</param>
        public static string UIntToHexString(UInt32 value) {
            return value.ToString("X");
        }
        /// <summary>
        /// Konvertiert die Bytes des Byte-Arrays in einen String bestehend aus hexadezimalen Zeichen
        /// Diese werden als direkte Hexadezimalzeichen umgerechnet, also z.B.: "A2B3C2", "A2 B3 C2", "A2-B3-C2"
        /// </summary>
        /// <param name="bytes">Byte-Array</param>
        /// <param name="separator">Zeichenfolge, die zwischen Bytes gefügt wird. null = kein Trenner</param>
        public static string ByteArrayToHexString(byte[] bytes, string separator) {
            if (bytes == null) return String.Empty;

            return ByteArrayToHexString(bytes, 0, bytes.Length, separator);
        }
        /// <summary>
        /// Konvertiert die Bytes des Byte-Arrays in einen String bestehend aus hexadezimalen Zeichen
        /// Diese werden als direkte Hexadezimalzeichen umgerechnet, also z.B.: "A2B3C2", "A2 B3 C2", "A2-B3-C2"
        /// </summary>
        /// <param name="bytes">Byte-Array</param>
        /// <param name="offset">Beginne mit den Bytes nach diesem Wert</param>
        /// <param name="length">Wandle nur soviel Bytes in den Wert um</param>
        /// <param name="separator">Zeichenfolge, die zwischen Bytes gefügt wird. null = kein Trenner</param>
        public static string ByteArrayToHexString(byte[] bytes, int offset, int length, string separator) {
            if (length == 0) {
                return "";
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(String.Format("{0:X2}", bytes[offset]));
            for (int i = offset + 1; i < offset + length; i++) {
                sb.Append(separator);
                sb.Append(String.Format("{0:X2}", bytes[i]));
            }
            return sb.ToString();
        }


        /// <summary>
        /// Konvertiert ein Objekt, das innerhalb von ODX als Dezimal-Zahl auftauchen soll, in eine Dezimalzahl vom Typ double um
        /// </summary>
        /// <param name="o">Wert, der umgewandelt werden soll. Unterstützt wird nur Strings und Dezimalzahlen verschiedener Formate.</param>
        public static double ObjectToDouble(object o)
        {
            if (o is string)
            {
                string valueStr = ((string)o).Trim();
                if (valueStr.Length == 0)
                    throw new ArgumentException("Leere Zeichenfolge kann nicht in eine Zahl konvertiert werden.");
                // Spezialzeichen am Ende der Zahl entdecken, die in ODX als Nummerierungsstelle gilt:
                try
                {
                    switch (Char.ToLower(valueStr[valueStr.Length - 1]))
                    {
                        case 'h': return Convert.ToDouble(Convert.ToUInt32(valueStr.Substring(0, valueStr.Length - 1), 16)); //HEX
                        case 'o': return Convert.ToDouble(Convert.ToUInt32(valueStr.Substring(0, valueStr.Length - 1), 8)); //OKTAL
                        case 'b': return Convert.ToDouble(Convert.ToUInt32(valueStr.Substring(0, valueStr.Length - 1), 2)); //BIN
                        case 'd': return Convert.ToDouble(Convert.ToUInt32(valueStr.Substring(0, valueStr.Length - 1), 10)); //DEZ
                    }
                }
                catch (Exception)
                { } // Falls Zahl nicht konvertiert werden konnte, werden spätere Prfungen ausgeführt, sonst wird diese Exception weitergegeben

                //"0x" am Zahlbegin
                if (valueStr.StartsWith("0x"))
                {
                    try
                    {
                        return Convert.ToDouble(Convert.ToUInt32(valueStr.Substring(2), 16));
                    }
                    catch (Exception)
                    { } // Falls Zahl nicht konvertiert werden konnte, werden spätere Prfungen ausgeführt, sonst wird diese Exception weitergegeben
                }

                //Ansonsten normale Dezimalzahl mit konvertieren
                if (valueStr.Contains("."))
                {
                    return Convert.ToDouble(valueStr, OODXNUMBERFORMATINFO);
                }

                if (valueStr.Contains(","))
                {
                    return Convert.ToDouble(valueStr.Replace(',', '.'), OODXNUMBERFORMATINFO);
                }

                return Convert.ToDouble(valueStr, OODXNUMBERFORMATINFO);
            }
            else
            {
                return Convert.ToDouble(o);
            }
        }

        /// <summary>
        /// Konvertiert ein Objekt in ein Byte-Array
        /// </summary>
        /// <param name="o">Wert, der umgewandelt werden soll. Unterstützt wird: Byte-Array, Zeichenfolge, Dezimalzahlen</param>
        public static byte[] ObjectToByteArray(object o) {
            return ObjectToByteArray(o, false);
        }
        /// <summary>
        /// Konvertiert ein Objekt in ein Byte-Array
        /// </summary>
        /// <param name="o">Wert, der umgewandelt werden soll. Unterstützt wird: Byte-Array, Zeichenfolge, Dezimalzahlen</param>
        /// <param name="trim">Schneidet führende Nullen der Bytefolge ab</param>
        public static byte[] ObjectToByteArray(object o, bool trim) {
            if (o == null) {
                return null;
            }

            byte[] bytes;

            // String to Byte[]

            if (o is byte[]) {
                bytes = (byte[])o;
            }
            else if (o is string) {
                string str = (string)o;
                try {
                    bytes = Tools.Coder.HexStringToByteArray(str);
                }
                catch (Exception) {
                    bytes = new byte[str.Length];
                    for (int i = 0; i < str.Length; i++) {
                        bytes[i] = (byte)str[i];
                    }
                }
            }
            else if (o is byte || o is UInt16 || o is UInt32) {
                bytes = Tools.Coder.UIntToByteArray(Convert.ToUInt32(o));
            }
            else if (o is SByte || o is Int16 || o is Int32) {
                bytes = Tools.Coder.UIntToByteArray(Tools.Coder.IntBitwiseToUInt(Convert.ToInt32(o)));
            }
            else {
                throw new ArgumentException("Typ " + o.GetType().Name + " wird nicht unterstützt");
            }

            //Führende Nullen abschneiden
            byte[] returnBytes = bytes;

            if (trim)
            {
                int leadingToRemove = bytes.Length - 1;

                for (int i = 0; i < bytes.Length; i++)
                    if (bytes[i] != 0)
                    {
                        leadingToRemove = i;
                        break;
                    }

                if (leadingToRemove > 0)
                {
                    returnBytes = new byte[bytes.Length - leadingToRemove];
                    Array.Copy(bytes, leadingToRemove, returnBytes, 0, returnBytes.Length);
                }
            }

            return returnBytes;
        }

        /// <summary>
        /// Konvertiert den übergebenen Wert in den PhysicalType
        /// </summary>
        public static object ConvertToPhysicalDataType(object value, ODXData.ODXDataObjectProperty.PhysicalDataType type)
        {
            return Tools.Coder.ConvertToCodedDataType(value, ODXData.ODXDataObjectProperty.GetEquivalentCodedType(type));
        }
        /// <summary>
        /// Konvertiert den übergebenen Wert in den CodedDataType
        /// </summary>
        public static object ConvertToCodedDataType(object value, ODXData.ODXDiagCodedType.CodedDataType type)
        {
            bool resenditeExc = false;
            try
            {
                switch (type)
                {
                    case ODXData.ODXDiagCodedType.CodedDataType.ASCIISTRING:
                        if (value is String)
                            return value;
                        if (value is Char)
                            return value.ToString();
                        break;
                    case ODXData.ODXDiagCodedType.CodedDataType.BYTEFIELD:
                        if (value is Byte[])
                            return (Byte[])value;
                        else if (value is String)
                            return Tools.Coder.HexStringToByteArray((string)value);
                        break;
                    case ODXData.ODXDiagCodedType.CodedDataType.FLOAT32:
                        if (value is Single)
                            return value;
                        else if (value is String || Tools.Coder.ObjectIsSupportedNumericForParamSet(value))
                            return Convert.ToSingle(Tools.Coder.ObjectToDouble(value));
                        break;
                    case ODXData.ODXDiagCodedType.CodedDataType.FLOAT64:
                        if (value is Double)
                            return value;
                        else if (value is String || Tools.Coder.ObjectIsSupportedNumericForParamSet(value))
                            return Tools.Coder.ObjectToDouble(value);
                        break;
                    case ODXData.ODXDiagCodedType.CodedDataType.INT32:
                        if (value is Int32)
                            return value;
                        else if (value is String || Tools.Coder.ObjectIsSupportedNumericForParamSet(value))
                            return Convert.ToInt32(Tools.Coder.ObjectToDouble(value));
                        break;
                    case ODXData.ODXDiagCodedType.CodedDataType.UINT32:
                        if (value is UInt32)
                            return value;
                        else if (value is String || Tools.Coder.ObjectIsSupportedNumericForParamSet(value))
                            return Convert.ToUInt32(Tools.Coder.ObjectToDouble(value));
                        break;
                    default:
                        resenditeExc = true;
                        throw new Exception("Unbekannter CodedDataType \"" + type + "\"");
                }
            }
            catch (Exception ex)
            {
                if (resenditeExc)
                    throw;

                throw new ArgumentException("Der Wert \"" + value + "\" (Typ: " + value.GetType().Name + ") kann nicht in den Typ \"" + type + "\" umgewandelt werden: " + ex.Message);
            }

            throw new ArgumentException("Der geg. Wert (" + value + ") vom Typ \"" + value.GetType().Name + "\" kann allg. nicht in den Typ \"" + type + "\" umgewandelt werden.");
        }

        /// <summary>
        /// Liefert, ob das Object als Wert in DOP-Parametern verwendet werden kann.
        /// </summary>
        public static bool ObjectIsSupportedNumericForParamSet(object o)
        {
            if (o == null)
                return false;

            return
                o is int || o is double || o is uint || o is byte || o is short || o is ushort || o is long || o is ulong ||
                o is float || o is sbyte;
        }

        /// <summary>
        /// Liefert, ob das Object als wert in CodedValue oder PhysicalValue verwendet werden kann.
        /// </summary>
        public static bool ObjectIsSupportedNumericForCodedOrPhysicalValue(object o)
        {
            if (o == null)
                return false;

            return
                o is int || o is uint || o is double || o is float;
        }

        /// <summary>
        /// Liefert, ob das Object im CodedConst/PhysConst als Request gegenübergestellt werden kann
        /// </summary>
        public static bool ObjectIsSupportedForMatchingRequestParam(object o)
        {
            if (o == null)
                return false;

            return o is byte[] || o is string || o is byte || o is sbyte || o is ushort || o is short || o is uint || o is int;
        }

        /// <summary>
        /// Berechnet die SUM8-Checksumme des übergebenen Byte-Arrays
        /// </summary>
        /// <param name="initValue">Checksummen-Anfangswert</param>
        /// <param name="withCarry">Soll Überlauf zum LSB addiert werden?</param>
        /// <param name="invertChkSum">Soll das Ergebnis per Bit-Inversion verändert werden, am Ende der Berechnung?</param>
        public static byte Checksum_Sum8(byte[] buffer, int index, int count, byte initValue = 0x00, bool withCarry = false, bool invertChkSum = false) {
            int sum8 = initValue;

            for (int i = index; i < index + count; i++) {
                sum8 += buffer[i];
                if (sum8 > byte.MaxValue) {
                    sum8 &= byte.MaxValue;
                    if (withCarry) {
                        sum8++;
                    }
                }
            }

            if (invertChkSum) {
                return Convert.ToByte((~sum8) & byte.MaxValue);
            }
            else {
                return Convert.ToByte(sum8);
            }
        }

        /// <summary>
        /// Berechnet die XOR8-Checksumme des übergebenen Byte-Arrays
        /// </summary>
        /// <param name="initValue">Checksummen-Anfangswert</param>
        /// <param name="invertChkSum">Soll das Ergebnis per Bit-Inversion verändert werden, am Ende der Berechnung?</param>
        public static byte Checksum_Xor8(byte[] buffer, int index, int count, byte initValue = 0x00, bool invertChkSum = false) {
            byte xor8 = initValue;

            for (int i = index; i < index + count; i++) {
                xor8 = (byte)(xor8 ^ buffer[i]);
            }

            if (invertChkSum) {
                return (byte)~xor8;
            }
            else {
                return xor8;
            }
        }

        /// <summary>
        /// Berechnet die CRC16-Checksumme des übergebenen Byte-Arrays
        /// </summary>
        /// <param name="initValue">Checksummen-Anfangswert</param>
        /// <param name="crcPolynomReverse">Das (reversed) CRC-Polynom, welches verwendet werden soll</param>
        /// <param name="invertCrc">Soll das Ergebnis per Bit-Inversion verändert werden, am Ende der Berechnung?</param>
        public static ushort Checksum_Crc16(byte[] buffer, int index, int count, ushort initValue = 0x0000, ushort crcPolynomReverse = CRC16_CCITT_MASK_REV, bool invertCrc = false) {
            ushort crc = initValue;

            for (int i = index; i < index + count; i++) {
                crc = (ushort)(crc ^ buffer[i]);

                //must rotate each of the 8 bits in the byte
                for (int j = 0; j < 8; j++) {
                    if ((crc & 0x01) != 0) {
                        crc = Convert.ToUInt16((crc >> 1) ^ crcPolynomReverse);
                    }
                    else {
                        crc >>= 1;

                    }
                }
            }

            if (invertCrc) {
                return (ushort)~crc;
            }
            else {
                return (ushort)crc;
            }
        }

        //CRC-Parameter gemäß CRC-Katalog eintragen
        //Angegeben ist immer das Reversed-Polynom (Parameter: "Poly")
        public const UInt16 CRC16_CCITT_MASK_REV = 0x8408; //x^16 + x^12 + x^5 + 1, CRC-16/X-25, ISO-HDLC
        public const UInt16 CRC16_INITIALVALUE = 0xFFFF; //x^16 + x^12 + x^5 + 1, CRC-16/X-25, ISO-HDLC

        private readonly static System.Globalization.NumberFormatInfo OODXNUMBERFORMATINFO = new System.Globalization.NumberFormatInfo();

        private static UInt32 int32MaxValue_asUInt32 = Convert.ToUInt32(Int32.MaxValue);
    }
}
