/*
 * ConvertHexToBytes reads hex text such as "01 0A FF" or "010AFF" into bytes (PelteNix Coder).
 */
namespace Business.Entities
{
    using PelteNix.Tools;

    public static class StringExtensions
    {
        public static byte[] ConvertHexToBytes(this string hex)
        {
            return Coder.HexStringToByteArray(hex);
        }
    }
}
