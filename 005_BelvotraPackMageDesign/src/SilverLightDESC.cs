/*
 * Adds string extension methods that AES-encrypt text to Base64 and decrypt it back, deriving both
 * key and IV from two passphrase strings with PBKDF2 through Rfc2898DeriveBytes. ToSLDesc picks
 * one direction from an OperateType flag. Encrypt and Decrypt must stay in step, with the same
 * salt, password, sizes and derivation order, or decryption yields wrong bytes or fails.
 */
using System;
using System.Text;

namespace Belvotra.PackMage.Design
{
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public static class SilverLightDESC
    {
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="input"></param>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        /// <returns></returns>
        public static string Encrypt(this string input, string key1, string key2)
        {
            byte[] inputba = Encoding.UTF8.GetBytes(input);
            // key1 is used as the salt and key2 as the password; swapping them produces a
            // different key.
            byte[] salt = Encoding.UTF8.GetBytes(key1);
            AesManaged ourInstance = new AesManaged();
            Rfc2898DeriveBytes newObject = new Rfc2898DeriveBytes(key2, salt);
            // Takes the largest sizes from the first legal ranges, which for AES are a 128-bit
            // block and a 256-bit key.
            ourInstance.BlockSize = ourInstance.LegalBlockSizes[0].MaxSize;
            ourInstance.KeySize = ourInstance.LegalKeySizes[0].MaxSize;
            // Key bytes are drawn before IV bytes from one derivation stream, so the IV is the
            // next 16 bytes after the 32-byte key; Decrypt repeats this exact order.
            ourInstance.Key = newObject.GetBytes(ourInstance.KeySize / 8);
            ourInstance.IV = newObject.GetBytes(ourInstance.BlockSize / 8);
            ICryptoTransform encryptor = ourInstance.CreateEncryptor();
            MemoryStream ourMemory = new MemoryStream();
            CryptoStream ourCryptoStream = new CryptoStream(ourMemory, encryptor, CryptoStreamMode.Write);
            ourCryptoStream.Write(inputba, 0, inputba.Length);
            // Closing flushes the final padded block into the memory stream, so ToArray is read
            // only afterwards.
            ourCryptoStream.Close();
            string output = Convert.ToBase64String(ourMemory.ToArray());
            return output;
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="input"></param>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        /// <returns></returns>
        public static string Decrypt(this string input, string key1, string key2)
        {
            // Input must be Base64 of a ciphertext produced with the same key1 and key2, otherwise
            // decoding or decryption fails.
            byte[] inputba = Convert.FromBase64String(input);
            byte[] salt = Encoding.UTF8.GetBytes(key1);
            AesManaged ourInstance = new AesManaged();
            Rfc2898DeriveBytes newObject = new Rfc2898DeriveBytes(key2, salt);
            ourInstance.BlockSize = ourInstance.LegalBlockSizes[0].MaxSize;
            ourInstance.KeySize = ourInstance.LegalKeySizes[0].MaxSize;
            ourInstance.Key = newObject.GetBytes(ourInstance.KeySize / 8);
            ourInstance.IV = newObject.GetBytes(ourInstance.BlockSize / 8);
            ICryptoTransform encryptor = ourInstance.CreateDecryptor();
            MemoryStream ourMemory = new MemoryStream();
            CryptoStream ourCryptoStream = new CryptoStream(ourMemory, encryptor, CryptoStreamMode.Write);
            ourCryptoStream.Write(inputba, 0, inputba.Length);
            ourCryptoStream.Close();
            byte[] output = ourMemory.ToArray();
            string result = Encoding.UTF8.GetString(output, 0, output.Length);
            return result;
        }
        /// <summary>
        /// 加回解密
        /// </summary>
        /// <param name="input"></param>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        /// <param name="operateType"></param>
        /// <returns></returns>
        public static string ToSLDesc(this string input, string key1, string key2, OperateType operateType)
        {
            // Only OperateType.Decrypt selects decryption; any other value, including an undefined
            // enum number, encrypts.
            if (operateType == OperateType.Decrypt)
                return input.Decrypt(key1, key2);
            else
                return input.Encrypt(key1, key2);
        }
        /// <summary>
        /// 加解密类型
        /// </summary>
        public enum OperateType
        {
            /// <summary>
            /// 加密
            /// </summary>
            Encrypt = 0,
            /// <summary>
            /// 解密
            /// </summary>
            Decrypt = 1
        }
    }
}
