/*
 * Provides string helpers for DES encryption, a chained hash, digit-to-letter substitution and
 * UTF-8 Base64. DESC trims or replaces the key and IV so each has four characters, encodes them as
 * 8-byte UTF-16 arrays, and maps each ciphertext byte onto one character so the result stays a
 * string. UrlEncrypt tries six fixed key/IV pairs in order with DESC. When encrypting, it keeps
 * the first URL-encoded result that passes a last-character check; when decrypting, it keeps the
 * first non-empty result. The other helpers share no state.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Web;

namespace Belvotra.PackMage.Resolution
{
    public class PubSecurity
    {
        /// <summary>
        /// Selects the direction; any other value makes DESC return an empty string and UrlEncrypt
        /// return its input unchanged.
        /// </summary>
        public enum DESType
        {
            Encrypt = 1,
            Decrypt = 2
        }

        /// <summary>
        /// An empty string is the only failure signal: it comes back for null or empty target text,
        /// an unknown direction or any exception, and UrlEncrypt relies on it when decrypting.
        /// </summary>
        public static string DESC(string Key, string IV, string TargetStr, DESType Type)
        {
            string strValue = "";
            try
            {
                // Four characters are forced because UnicodeEncoding gives two bytes per character
                // and DES needs exactly 8 key bytes; a null or short key falls back to a fixed
                // default, and a longer one is cut, e.g. "SECRETKEY" becomes "SECR".
                if (Key == "" || Key == null)
                {
                    Key = "DKJT";
                }
                else if (Key.Length < 4)
                {
                    Key = "DKJT";
                }
                else if (Key.Length > 4)
                {
                    Key = Key.Substring(0, 4);
                }
                // The IV keeps the same four-character rule to reach the 8-byte DES block size,
                // but empty and too-short values fall back to two different fixed strings.
                if (IV == "" || IV == null)
                {
                    IV = "abcd";
                }
                else if (IV.Length < 4)
                {
                    IV = "DKJT";
                }
                else if (IV.Length > 4)
                {
                    IV = IV.Substring(0, 4);
                }
                if (TargetStr != "" && TargetStr != null)
                {
                    UnicodeEncoding ASCIIE = new UnicodeEncoding();

                    byte[] byKey = ASCIIE.GetBytes(Key);
                    byte[] byIV = ASCIIE.GetBytes(IV);

                    // The plaintext is UTF-16 too, so n characters become 2n bytes; with the
                    // provider's default PKCS7 padding, "abc" (6 bytes) encrypts to one 8-byte
                    // block.
                    byte[] byTarget = ASCIIE.GetBytes(TargetStr);

                    if (Type == DESType.Encrypt)
                    {
                        DESCryptoServiceProvider cryptProvider = new DESCryptoServiceProvider();
                        cryptProvider.Key = byKey;
                        cryptProvider.IV = byIV;
                        ICryptoTransform ct = cryptProvider.CreateEncryptor();

                        MemoryStream ms = new MemoryStream();
                        ms.SetLength(byTarget.Length);
                        CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
                        cs.Write(byTarget, 0, byTarget.Length);
                        // Closing the CryptoStream flushes the final padded block into ms, so it
                        // must happen before ToArray.
                        cs.Close();
                        byte[] ss = ms.ToArray();
                        // Each ciphertext byte becomes one char with code 0–255, so the string
                        // length equals the byte count and the Decrypt branch can reverse it.
                        for (int i = 0; i <= ss.Length - 1; i++)
                        {
                            strValue = strValue + Convert.ToChar(Convert.ToInt16(ss.GetValue(i).ToString()));
                        }
                        return strValue;
                    }

                    if (Type == DESType.Decrypt)
                    {
                        // Reverses the Encrypt mapping; a char above 255 makes Convert.ToByte
                        // throw, and the catch returns an empty string.
                        byte[] bb = new byte[TargetStr.Length];

                        for (int i = 0; i <= TargetStr.Length - 1; i++)
                        {
                            char cc = Convert.ToChar(TargetStr.Substring(i, 1));
                            bb.SetValue(Convert.ToByte(cc), i);
                        }


                        DESCryptoServiceProvider Crypt = new DESCryptoServiceProvider();
      
                        // A wrong key or IV, or truncated input, usually fails the padding check
                        // while reading, which also ends in the catch.
                        ICryptoTransform ct = Crypt.CreateDecryptor(byKey, byIV);

                        MemoryStream ms = new MemoryStream(bb);
                        CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Read);

                        System.Text.Encoding encoding = new UnicodeEncoding(); //原来代码是UTF8Encoding，修正中文问题
              
                        
                        // Reading back as UTF-16 matches how the plaintext was encoded before
                        // encryption.
                        StreamReader sr = new StreamReader(cs, encoding);
                        strValue = sr.ReadToEnd();

                        cs.Close();

                        return strValue;
                    }
                }

                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Upper-cases the text, hashes its UTF-8 bytes with SHA-256, then hashes those 32 bytes
        /// with SHA-1 and returns the 20 bytes as 28 Base64 characters; the result ignores letter
        /// case, and null input throws.
        /// </summary>
        public static string MD5(string strTarget)
        {
            SHA1CryptoServiceProvider SHA1 = new SHA1CryptoServiceProvider();
            SHA256Managed SHA2 = new SHA256Managed();

            byte[] bytes_to_hash = System.Text.Encoding.UTF8.GetBytes(strTarget.ToUpper());
            byte[] hashValue2 = SHA2.ComputeHash(bytes_to_hash, 0, bytes_to_hash.Length);
            byte[] hashValue = SHA1.ComputeHash(hashValue2, 0, hashValue2.Length);

            SHA1.Clear();
            SHA2.Clear();

            return Convert.ToBase64String(hashValue);
        }

        /// <summary>
        /// Maps A, B, C, D and F back to 1, 4, 7, 9 and 0 and passes other characters through, e.g.
        /// "2FAC" becomes "2017".
        /// </summary>
        public static string NumDesc(string input)
        {
            string output = "";

            foreach (char c in input)
            {
                switch (c)
                {
                    case 'A':
                        output += "1";
                        break;
                    case 'B':
                        output += "4";
                        break;
                    case 'C':
                        output += "7";
                        break;
                    case 'D':
                        output += "9";
                        break;
                    case 'F':
                        output += "0";
                        break;

                    default:
                        output += c.ToString();
                        break;
                }
            }

            return output;
        }

        /// <summary>
        /// Replaces 0, 1, 4, 7 and 9 with F, A, B, C and D and keeps every other character; NumDesc
        /// restores the input only when it held none of those letters.
        /// </summary>
        public static string NumEncrypt(string input)
        {
            string output = "";
            foreach (char c in input)
            {
                switch (c)
                {
                    case '0':
                        output += "F";
                        break;
                    case '1':
                        output += "A";
                        break;
                    case '4':
                        output += "B";
                        break;
                    case '7':
                        output += "C";
                        break;
                    case '9':
                        output += "D";
                        break;
                    default:
                        output += c.ToString();
                        break;
                }
            }

            return output;
        }

        public static string ToBsae64(string strInput)
        {

            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(strInput));

        }

        /// <summary>
        /// Reverses ToBsae64; text that is not valid Base64 throws FormatException, which is not
        /// caught here.
        /// </summary>
        public static string FromBsae64(string strInput)
        {
            
            byte[] b = Convert.FromBase64String(strInput);
            return System.Text.Encoding.UTF8.GetString(b);

        }

        /// <summary>
        /// Empty input is returned unchanged; null input throws on the Length check.
        /// </summary>
        public static string UrlEncrypt(string strInput, DESType Type)
        {
            if (strInput.Length != 0)
            {
                // Both arrays must keep the same length and order, because pair i is used together
                // and decryption must try the pairs that encryption may have chosen.
                string[] KeyArr = { "KEY1", "KEY2", "KEY3", "KEY4", "KEY5", "KEY6" };
                string[] IVArr = { "IV01", "IV02", "IV03", "IV04", "IV05", "IV06" };

                if (Type == DESType.Encrypt)
                {
                    for (int i = 0; i < KeyArr.Length; i++)
                    {
                        string strT = DESC(KeyArr[i], IVArr[i], strInput, DESType.Encrypt);
                        // UrlEncode turns non-ASCII ciphertext chars into percent escapes, so the
                        // text grows.
                        strT = HttpUtility.UrlEncode(strT);

                        // 判断是否有特殊字符，其中左引号是一个问题
                        string oT = strT.Substring(strT.Length - 1);
                        string specialchars = "!#$^&*()-_+=|\\;:'\"<,>.?/";
                        // If every attempt ends in one of these characters, no pair is accepted
                        // and the plaintext is returned unencrypted.
                        if (specialchars.IndexOf(oT) == -1)
                        {
                            strInput = strT;
                            break;
                        }
                    }
                    return strInput;
                }
                else if (Type == DESType.Decrypt)
                {
                    // The input goes to DESC as given, without URL-decoding; if no pair yields a
                    // non-empty result, the input comes back unchanged.
                    for (int i = 0; i < KeyArr.Length; i++)
                    {
                        string strT = DESC(KeyArr[i], IVArr[i], strInput, DESType.Decrypt);
                        if (strT != "")
                        {
                            strInput = strT;
                            break;
                        }
                    }
                }
            }
            return strInput;
        }
    }
}
