/*
 * Encrypts and decrypts strings with AES, turning a pair of text keys into the AES key and IV
 * through PBKDF2 and carrying the ciphertext as Base64. ToSLDesc chooses encryption, decryption or
 * a pass-through by OperateType, and Decrypt gives back the original text only when it is called
 * with the same key1 and key2 that Encrypt used.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Belvotra.PackMage.BoxEditor
{
    /// 提供签名加密解密的扩展方法
    public static class SilverLightDESC
    {
        /// 加密
        /// <param>输入文本 eg:1,2,3</param>
        /// <param>密码</param>
        /// <param>干扰值</param>
        public static string Encrypt(this string input, string key1, string key2)
        {
            byte[] plaincontentArray = System.Text.Encoding.UTF8.GetBytes(input);
            byte[] key1bytes = System.Text.Encoding.UTF8.GetBytes(key1);
            AesManaged aes = new AesManaged();
            // key2 is the PBKDF2 password and the UTF-8 bytes of key1 are the salt;
            // Rfc2898DeriveBytes rejects a salt shorter than 8 bytes, so key1 needs at least 8
            // UTF-8 bytes.
            Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(key2, key1bytes);
            aes.BlockSize = aes.LegalBlockSizes[0].MaxSize;
            aes.KeySize = aes.LegalKeySizes[0].MaxSize;
            // For AES these maxima are a 128-bit block and a 256-bit key, so the first 32 derived
            // bytes become the key and the next 16 become the IV; Decrypt draws them in the same
            // order, which is what makes the two sides produce the same pair.
            aes.Key = key.GetBytes(aes.KeySize / 8);
            aes.IV = key.GetBytes(aes.BlockSize / 8);
            ICryptoTransform encryptor = aes.CreateEncryptor();
            MemoryStream memory = new MemoryStream();
            CryptoStream cryptStream = new CryptoStream(memory, encryptor, CryptoStreamMode.Write);
            cryptStream.Write(plaincontentArray, 0, plaincontentArray.Length);
            // Closing the CryptoStream writes the final padded block into memory, so ToArray has
            // to come after it.
            cryptStream.Close();
            string encryptString = Convert.ToBase64String(memory.ToArray());
            return encryptString;
        }


        /// 解密
        /// <param>输入文本</param>
        /// <param>密码</param>
        /// <param>干扰值</param>
        public static string Decrypt(this string input, string key1, string key2)
        {
            // Text that is not valid Base64 throws FormatException here, and wrong keys can throw
            // at Close when the padding is checked.
            byte[] encryptedbytes = Convert.FromBase64String(input);

            byte[] key1bytes = System.Text.Encoding.UTF8.GetBytes(key1);
            AesManaged aes = new AesManaged();
            Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(key2, key1bytes);
            aes.BlockSize = aes.LegalBlockSizes[0].MaxSize;
            aes.KeySize = aes.LegalKeySizes[0].MaxSize;
            aes.Key = key.GetBytes(aes.KeySize / 8);
            aes.IV = key.GetBytes(aes.BlockSize / 8);
            ICryptoTransform decryptor = aes.CreateDecryptor();
            MemoryStream memory = new MemoryStream();
            CryptoStream cryptStream = new CryptoStream(memory, decryptor, CryptoStreamMode.Write);
            cryptStream.Write(encryptedbytes, 0, encryptedbytes.Length);
            cryptStream.Close();
            byte[] plaintextBytes = memory.ToArray();
            string decrytedString = Encoding.UTF8.GetString(plaintextBytes, 0, plaintextBytes.Length);


            return decrytedString;
        }


        /// 加密操作类型
        public enum OperateType
        {
            Encrypt,
            Decrypt,
            /// The text is already in the form a .pb file holds (the Design form's plain body): it
            /// is handed on as it is.
            SaveToFile
        }


        /// 签名加解密的处理，要求key1和key2需要对应一致。
        public static string ToSLDesc(this string input, string key1, string key2, OperateType operateType)
        {
            // SaveToFile hands the text on unchanged; Encrypt encrypts.
            if (operateType == OperateType.SaveToFile)
                return input;
            // Any value other than SaveToFile and Decrypt, including an undefined integer cast to
            // OperateType, falls through to Encrypt.
            if (operateType == OperateType.Decrypt)
                return Decrypt(input, key1, key2);
            else
                return Encrypt(input, key1, key2);


        }

    }
}
