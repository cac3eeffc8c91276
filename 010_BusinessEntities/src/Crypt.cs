/*
 * Offers two reversible text transforms: a letter and digit rotation, and password-based AES
 * encryption with Base64 or raw byte output. The public encrypt and decrypt overloads derive a key
 * and IV from the password and a fixed salt, then pass them to a private CBC/PKCS7 helper. Because
 * the same password always derives the same key and IV, data encrypted by one overload can be
 * decrypted by its matching overload.
 */
namespace Business.Entities
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Java / python compatible encryption / decryption
    /// </summary>
    public class Crypt
    {
        /// <summary>
        /// ROT13 consumer to decode rot13 encoded private information from the logfiles.
        /// Letters are rotated by 13, digits are shifted by 5.
        /// </summary>
        /// <param name="input">data to decript</param>
        /// <returns>the decoded string</returns>
        public static string Rot13(string input)
        {
            // A null input throws here; an empty input gives an empty string. Each character is
            // mapped on its own, so walking backwards is harmless.
            var arr = input.ToCharArray();
            int i = arr.Length;
            var number = 0;
            var retchar = new char[i];
            while (i-- > 0)
            {
                if ((arr[i] >= 'A' && arr[i] <= 'M') || (arr[i] >= 'a' && arr[i] <= 'm'))
                {
                    // A-M and a-m move forward by 13, and N-Z and n-z move back by 13, so applying
                    // the method twice gives back the input.
                    retchar[i] = (char)(arr[i] + 13);
                }
                else if ((arr[i] >= 'N' && arr[i] <= 'Z') || (arr[i] >= 'n' && arr[i] <= 'z'))
                {
                    retchar[i] = (char)(arr[i] - 13);
                }
                else if (Char.IsDigit(arr[i]))
                {
                    number = arr[i];
                    // 52 is the code of '4', so '0'-'4' become '5'-'9' and '5'-'9' become '0'-'4'.
                    // For example, '3' (51) becomes 56, which is '8', and '7' (55) becomes 50,
                    // which is '2'.
                    if (number <= 52)
                    {
                        number += 5;
                    }
                    else
                    {
                        number -= 5;
                    }

                    retchar[i] = (char)number;
                }
                else
                {
                    // Punctuation, whitespace and any other characters pass through unchanged.
                    retchar[i] = arr[i];
                }
            }

            return new string(retchar);
        }

        private static byte[] EncryptString(byte[] clearText, byte[] Key, byte[] IV)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (AesCryptoServiceProvider alg = new AesCryptoServiceProvider())
                {
                    // A 128-bit block with PKCS7 pads the output up to the next multiple of 16
                    // bytes. For example, 6 input bytes give 16 output bytes, and 16 input bytes
                    // give 32.
                    alg.BlockSize = 128;
                    alg.Key = Key;
                    alg.IV = IV;
                    alg.Mode = CipherMode.CBC;
                    alg.Padding = PaddingMode.PKCS7;
                    CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
                    cs.Write(clearText, 0, clearText.Length);
                    // Closing the stream flushes the final padded block into ms. Reading ms before
                    // this point would miss that last block.
                    cs.Close();
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// encrypt an input by given password
        /// </summary>
        /// <param name="clearText"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static string EncryptString(string clearText, string Password)
        {
            // The text is encoded as UTF-16 (Encoding.Unicode), so DecryptString must decode with
            // the same encoding. For example, "abc" becomes 6 bytes, which encrypt to 16 bytes,
            // which become 24 Base64 characters.
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
            // The order of the calls matters: the first 32 derived bytes form the AES-256 key and
            // the next 16 form the IV. Each decrypt overload requests them in the same order.
            return Convert.ToBase64String(EncryptString(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16)));
        }

        /// <summary>
        /// encrypt an input by given password
        /// </summary>
        /// <param name="clearBytes"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static byte[] EncryptString(byte[] clearBytes, string Password)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
            return EncryptString(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        private static byte[] DecryptString(byte[] cipherData, byte[] Key, byte[] IV)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (AesCryptoServiceProvider alg = new AesCryptoServiceProvider())
                {
                    alg.BlockSize = 128;
                    alg.Key = Key;
                    alg.IV = IV;
                    alg.Mode = CipherMode.CBC;
                    alg.Padding = PaddingMode.PKCS7;
                    CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
                    cs.Write(cipherData, 0, cipherData.Length);
                    // The padding is checked when the stream closes, so a wrong password or
                    // damaged data usually fails here rather than at Write.
                    cs.Close();
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// decrypt a given input by password
        /// </summary>
        /// <param name="cipherText"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static string DecryptString(string cipherText, string Password)
        {
            // The input must be the Base64 text produced by the string overload of EncryptString.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
            byte[] decryptedData = DecryptString(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            return Encoding.Unicode.GetString(decryptedData);
        }

        /// <summary>
        /// decrypt a bytes array by password
        /// </summary>
        /// <param name="cipherBytes"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static byte[] DecryptString(byte[] cipherBytes, string Password)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
            return DecryptString(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
        }
    }
}
