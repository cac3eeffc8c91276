/*
 * Upper-case data type names kept as string constants, including checksum and padding markers.
 */
namespace Business.Entities
{
    public class DataTypeName
    {
        public const string BYTE = "BYTE";
        public const string SBYTE = "SBYTE";
        public const string BITMASK = "BITMASK";
        public const string INT16 = "INT16";
        public const string UINT16 = "UINT16";
        public const string INT32 = "INT32";
        public const string UINT32 = "UINT32";
        public const string BOOL = "BOOL";
        public const string STRING = "STRING";
        /// <summary>
        /// CHKSUM and PADDING differ in case and spelling from Constants.Checksum and
        /// Constants.Padding.
        /// </summary>
        public const string CHKSUM = "CHKSUM";
        public const string PADDING = "PADDING";
    }
}
