/*
 * Extension helpers that convert between hex strings, byte arrays and unsigned integers. The
 * parsers use them to read hex fields and to write addresses and bytes. ConvertToByteArray cuts
 * text into chunks with SplitText and parses the chunks with ConvertFromHexToAscii.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DataAccess.FileIO.Parser
{
    public static class HexConverter
    {
        public static byte[] ConvertToByteArray(this string text, int numberOfDigits)
        {
            // Only one- or two-digit chunks are allowed. With two digits, each byte comes from a
            // pair of characters.
            if (numberOfDigits < 1 || numberOfDigits > 2)
            {
                throw new ArgumentException("numberOfDigits muss 1 oder 2 sein");
            }
            return ConvertFromHexToAscii(text.SplitText(numberOfDigits));
        }

        private static string[] SplitText(this string text, int numberOfDigits)
        {
            // A single leading zero pads odd input, so "ABC" split by two becomes "0A" and "BC".
            // With one digit per chunk, nothing is ever added.
            if (text.Length % numberOfDigits != 0)
            {
                text = "0"+text;
            }
            string[] splitText = new string[text.Length/numberOfDigits];
            for (int iIndex = 0; iIndex < text.Length/numberOfDigits; iIndex++)
            {
                splitText[iIndex] = text.Substring(iIndex*numberOfDigits, numberOfDigits);
            }
            return splitText;
        }

        public static byte[] ConvertFromHexToAscii(this string[] hexNumbers)
        {
            if (hexNumbers == null || hexNumbers.Length == 0)
            {
                throw new ArgumentNullException("hexNumbers");
            }

            byte[] decimalArray = new byte[hexNumbers.Length];
            for (int iIndex = 0; iIndex < hexNumbers.Length; iIndex++)
            {
                // Each string is parsed as a hex byte, so an invalid digit throws FormatException
                // and a value above FF throws OverflowException.
                decimalArray[iIndex] = byte.Parse(hexNumbers[iIndex],NumberStyles.HexNumber);
            }

            return decimalArray;
        }

        public static string ConvertFromByteToHex(this byte[] byteArray, int numberOfDigits)
        {
            if (byteArray == null)
            {
                throw new ArgumentNullException("byteArray");
            }

            if (numberOfDigits < 1)
            {
                throw new ArgumentException("numberOfDigits muss größer 1 sein");
            }

            StringBuilder sb = new StringBuilder();
            foreach (byte b in byteArray)
            {
              // numberOfDigits is a minimum width, so a value of 3 formats 0x0A as "00A".
              sb.Append(String.Format("{0:X"+numberOfDigits+"}",b));
            }
            return sb.ToString();
        }

        public static UInt32 ConvertHexToUInt(this string hex)
		{
			return Convert.ToUInt32(hex, 16);
		}

        public static string ConvertUIntToHex(uint? value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            // Produces at least two digits, padded to an even count, so 0x100 becomes "0100" and
            // 0x5 becomes "05".
            string result = value.Value.ToString("X2");
            if (result.Length %2 != 0)
            {
                result = string.Format("0{0}",result);
            }
            return result;
        }

        public static byte[] ConvertUIntToByteArray(uint? value)
        {
            if (value == null)
            {
                return null;
            }
            // Yields big-endian bytes with no leading zero bytes: 0x1234 gives {0x12, 0x34}, and
            // 0x34 gives only {0x34}.
            return ConvertToByteArray(ConvertUIntToHex(value.Value), 2);
        }
    }
}
