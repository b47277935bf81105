/*
 * Provides string and reflection helpers for the language packs. ToDesc picks a DES initialization
 * vector from a language index and hands off to DESC. DESC forces key and vector to four
 * characters, runs DES, and carries ciphertext as a string with one character per byte.
 * SetLanguageField and GetLanguageField walk an object's instance fields to fill in or collect
 * Field values, and LangFormat converts text to Traditional Chinese when Setting.LanguageIndex is
 * 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
using Microsoft.VisualBasic;

namespace Belvotra.PackMage.Language
{
    public static class LanguageEx
    {
        public enum DESType
        {
            Encrypt = 1,
            Decrypt = 2
        }

        /// <summary>
        /// 对文字进行DES加密或解密
        /// </summary>
        /// <param name="input">要加密或解密的文字</param>
        /// <param name="key">密码表达式</param>
        /// <param name="languageIndex">设置语言类型，0简体，1繁体，2英文</param>
        /// <returns>返回加密或解密结果</returns>
        public static string ToDesc(this string input, string key, int languageIndex, DESType descType)
        {
            string sDESKey = "";
            // Indexes 0, 1 and 2 each select their own four-character vector; any other index
            // leaves it empty, so DESC falls back to its default vector.
            switch (languageIndex)
            {
                case 0:
                    sDESKey = "CNXX";
                    break;
                case 1:
                    sDESKey = "TWXX";
                    break;
                case 2:
                    sDESKey = "ENXX";
                    break;
                default: break;
            }
            return DESC(key, sDESKey, input, descType);
        }

        public static string DESC(string Key, string IV, string TargetStr, DESType Type)
        {
            string ret;
            string result = "";
            try
            {
                // The key is forced to exactly four characters: "ABCDEFG" is cut to "ABCD", and
                // null, empty or shorter keys get the fixed default. Four UTF-16 characters encode
                // to the eight bytes DES needs.
                if (Key == "" || Key == null) Key = "DKJT";
                else if (Key.Length < 4)
                    Key = "DKJT";
                else if (Key.Length > 4)
                    Key = Key.Substring(0, 4);
                // The vector follows the same four-character rule, but null or empty gives a
                // different default than a too-short value does.
                if (IV == "" || IV == null)
                    IV = "abcd";
                else if (IV.Length < 4)
                    IV = "DKJT";
                else if (IV.Length > 4)
                    IV = IV.Substring(0, 4);
                if (TargetStr == "" || TargetStr == null)
                    return "";
                UnicodeEncoding encoding = new UnicodeEncoding();
                byte[] keyBytes = encoding.GetBytes(Key);
                byte[] ivBytes = encoding.GetBytes(IV);
                byte[] inputBytes = encoding.GetBytes(TargetStr);
                if (Type == DESType.Encrypt)
                {
                    DESCryptoServiceProvider encryptProvider = new DESCryptoServiceProvider();
                    encryptProvider.Key = keyBytes;
                    encryptProvider.IV = ivBytes;
                    ICryptoTransform encryptor = encryptProvider.CreateEncryptor();
                    MemoryStream encryptStream = new MemoryStream();
                    encryptStream.SetLength(inputBytes.Length);
                    CryptoStream encryptCryptoStream = new CryptoStream(encryptStream, encryptor, CryptoStreamMode.Write);
                    encryptCryptoStream.Write(inputBytes, 0, inputBytes.Length);
                    encryptCryptoStream.Close();
                    byte[] outputBytes = encryptStream.ToArray();
                    // Each ciphertext byte becomes the char with the same code, 0 to 255. For
                    // example "AB" is 4 UTF-16 bytes, padded by DES to one 8-byte block, giving an
                    // 8-character string.
                    for (int index = 0; index <= outputBytes.Length - 1; ++index)
                    {
                        int code = Convert.ToInt16(outputBytes.GetValue(index).ToString());
                        char ch = Convert.ToChar(code);
                        result += ch.ToString();
                    }
                    return result;
                }
                if (Type == DESType.Decrypt)
                {
                    // Reverses that mapping; a character above 255 makes Convert.ToByte throw, and
                    // the catch below turns that into an empty result.
                    byte[] cipherBytes = new byte[TargetStr.Length];
                    for (int index = 0; index <= TargetStr.Length - 1; ++index)
                    {
                        char ch = Convert.ToChar(TargetStr.Substring(index, 1));
                        cipherBytes.SetValue(Convert.ToByte(ch), index);
                    }
                    DESCryptoServiceProvider decryptProvider = new DESCryptoServiceProvider();
                    ICryptoTransform decryptor = decryptProvider.CreateDecryptor(keyBytes, ivBytes);
                    MemoryStream decryptStream = new MemoryStream(cipherBytes);
                    CryptoStream decryptCryptoStream = new CryptoStream(decryptStream, decryptor, CryptoStreamMode.Read);
                    // The plaintext is read back as UTF-16, matching the encoding used when
                    // encrypting.
                    result = new StreamReader(decryptCryptoStream, new UnicodeEncoding()).ReadToEnd();
                    decryptCryptoStream.Close();
                    return result;
                }
                // Reached only for a DESType value other than Encrypt or Decrypt.
                ret = "";
            }
            catch
            {
                // Any failure, such as a wrong key or malformed ciphertext, yields an empty string
                // instead of an exception.
                ret = "";
            }
            return ret;
        }

        /// <summary>
        /// Looks only at instance fields, public and private, of the runtime type; a field holding
        /// a Field gets its own field name as Name, and null values fail the type test.
        /// </summary>
        public static void SetLanguageField(this object instance)
        {
            FieldInfo[] fieldInfos = instance.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (FieldInfo info in fieldInfos)
            {
                dynamic f = info.GetValue(instance);
                if (f is Field) SetName(f, info.Name);
            }
        }

        /// <summary>
        /// Maps field name to value for instance fields holding a Field or FieldAct; other values,
        /// including null, are left out.
        /// </summary>
        public static Dictionary<string, object> GetLanguageField(this object instance)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            FieldInfo[] fieldInfos = instance.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (FieldInfo info in fieldInfos)
            {
                dynamic f = info.GetValue(instance);
                if (f is Field || f is FieldAct)
                {
                    dict.Add(info.Name, f);
                }
            }
            return dict;
        }

        /// <summary>
        /// Takes a dynamic argument so Name is resolved at run time, and writes it only while still
        /// null or empty, so an existing name stays.
        /// </summary>
        private static void SetName(dynamic field, string name)
        {
            if (field.Name == null || field.Name == "")
            {
                field.Name = name;
            }
        }

        public static Field ToField(this string s)
        {
            return new Field(s);
        }

        public static string LangFormat(this string s)
        {
            // For index 1 the text goes through the Visual Basic Traditional Chinese conversion;
            // every other index returns it unchanged.
            return Setting.LanguageIndex == 1 ? Strings.StrConv(s, VbStrConv.TraditionalChinese, 2) : s;
        }
    }
}
