/*
 * Shared helpers for the file parsers: splitting text into non-empty pieces, computing a one-byte
 * checksum, and turning byte arrays into hex or decimal strings.
 */
using System;
using System.Linq;
using System.Text;

namespace DataAccess.FileIO.Parser
{
    public abstract class FileParserBase
    {
        public FileParserBase()
        {
            
        }

        /// <summary>
        /// Sums all bytes, keeps the low byte through the last two hex digits of the sum, and
        /// returns its ones' complement. Bytes 0x10 and 0x20 sum to 0x30 and give 0xCF. Null or
        /// empty input throws ArgumentNullException.
        /// </summary>
        protected virtual byte CalculateChecksum(byte[] input)
        {
            if (input == null || input.Length == 0)
            {
                throw new ArgumentNullException("input");
            }
            int checksumSum = 0;
            for (int iIndex = 0; iIndex < input.Length; iIndex++)
            {
                checksumSum += input[iIndex];
            }

            string sHex = checksumSum.ToString("X2");
            sHex = sHex.Substring(sHex.Length - 2);

            string[] data = new string[] {sHex};


            byte[] checksum = HexConverter.ConvertFromHexToAscii(data);

			return (byte)(0xFF - checksum[0]);
        }

        protected virtual string[] SplitContent(char[] splitChars, string content)
        {
            return content.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits, so {0x0A, 0xFF} gives "0AFF". Null or
        /// empty input gives an empty string.
        /// </summary>
        protected virtual string GetHexValue(byte[] input)
        {
            if (input == null || input.Length == 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder(); 
            for (int iIndex = 0; iIndex < input.Length; iIndex++)
            {
                sb.Append(input[iIndex].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Concatenates decimal values without separators, so {1, 23} and {12, 3} both give "123".
        /// </summary>
        protected virtual string GetDezValue(byte[] input)
        {
            if (input == null || input.Length == 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            for (int iIndex = 0; iIndex < input.Length; iIndex++)
            {
                sb.Append(input[iIndex].ToString());
            }
            return sb.ToString();
        }


    }
}
