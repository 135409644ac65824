/*
 * Hashing, Base64 and symmetric-encryption helpers. Hashes are returned as lowercase hex through
 * ConvertBytesToHexString. Encrypt and the default mode of Decrypt use DES with the same key and
 * the same IV field, so a string encrypted here decrypts here. The key is built from the first
 * eight characters of EncryptionKey, which shifts its input and reassembles it with compose and
 * complete. Decrypt's "old" mode uses the constant key and IV_low instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

using static NorleVio.AppComponents;

using SHA3.Net;

using NorleVio.Infrastructure.Logging;

namespace NorleVio.Helpers
{
    public static class SecurityHelper
    {
        #region Fields

        /// <summary>
        /// Eight bytes, the DES block size; used by Encrypt and by the default mode of Decrypt.
        /// </summary>
        private static readonly byte[] IV = { 0x31, 0x41, 0x59, 0x26, 0x53, 0x58, 0x97, 0x93 };

        private static readonly byte[] IV_low = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

        /// <summary>
        /// Decrypt uses the first eight characters of this constant as the key in "old" mode.
        /// </summary>
        private const string EncryptionKey_low = "PLACEHLD";

        #endregion Fields

        #region Methods

        /// <summary>
        /// Splits each string into the characters at even and at odd positions, and repeats until
        /// every string has at most one character. ["abcd"] becomes ["ac","bd"] and then
        /// ["a","c","b","d"]; strings of length 0 or 1, including empty ones, pass through
        /// unchanged.
        /// </summary>
        public static List<string> decompose(List<string> istr)
        {
            var ld_again = false;
            var decomposo_list = new List<string>();
            for (var iI = 0; iI < istr.Count; iI++)
            {
                if (istr[index: iI].Length > 1)
                {
                    var s1 = "";
                    var s2 = "";
                    // Stepping by two puts even indexes in s1 and odd indexes in s2; for an odd
                    // length the last character goes to s1 only.
                    for (var jI = 0; jI < istr[index: iI].Length; jI += 2)
                    {
                        s1 += istr[index: iI][index: jI].ToString();
                        if (jI + 1 < istr[index: iI].Length)
                        {
                            s2 += istr[index: iI][index: jI + 1].ToString();
                        }
                    }

                    if (s1.Length > 0)
                    {
                        decomposo_list.Add(item: s1);
                    }

                    if (s2.Length > 0)
                    {
                        decomposo_list.Add(item: s2);
                    }

                    // Another pass is needed as long as any half still has more than one
                    // character.
                    if ((s1.Length > 1) || (s2.Length > 1))
                    {
                        ld_again = true;
                    }
                }
                else
                {
                    decomposo_list.Add(item: istr[index: iI]);
                }
            }

            if (ld_again)
            {
                return decompose(istr: decomposo_list);
            }

            return decomposo_list;
        }

        /// <summary>
        /// Interleaves the two arrays character by character and appends the rest of the longer
        /// one: "ace" and "bd" give "abcde", and "ab" and "c" give "acb".
        /// </summary>
        public static string compose(char[] part1, char[] part2)
        {
            var result_str = "";
            for (var iI = 0; (iI < part1.Length) || (iI < part2.Length); iI++)
            {
                if (iI < part1.Length)
                {
                    result_str += part1[iI].ToString();
                }

                if (iI < part2.Length)
                {
                    result_str += part2[iI].ToString();
                }
            }

            return result_str;
        }

        /// <summary>
        /// Merges neighbouring pairs with compose and repeats until one string remains. The count
        /// must be even at every level, or istr[iI + 1] goes out of range; the 32 entries from
        /// EncryptionKey go to 16, 8, 4, 2 and then 1.
        /// </summary>
        private static List<string> complete(List<string> istr)
        {
            var comp_list = new List<string>();
            // Stepping by two pairs entry 0 with 1, entry 2 with 3, and so on.
            for (var iI = 0; iI < istr.Count; iI += 2)
            {
                comp_list.Add(item: SecurityHelper.compose(part1: istr[index: iI].ToCharArray(), part2: istr[index: iI + 1].ToCharArray()));
            }

            if (comp_list.Count > 1)
            {
                return complete(istr: comp_list);
            }

            return comp_list;
        }

        /// <summary>
        /// Builds the key string by shifting each input character, laying the results out as four
        /// groups of nine, and merging them with compose and complete.
        /// </summary>
        private static string EncryptionKey(string entree = "ENCRYPTION_KEY_PLACEHOLDER")
        {
            // Fixed size of 4 groups of 9; an input longer than 36 characters throws here, and a
            // shorter one leaves '\0' in the slots that are not filled.
            char[] chartab = new char[36];

            for (int iI = 0; iI < entree.Length; iI++)
            {
                // Each character moves up one code point, for example 'A' to 'B'.
                chartab[iI] = (char)(entree[index: iI] + 1);
            }

            var liste = new List<string>();
            // Each group gives eight entries: its first two characters composed into one
            // two-character string, then seven single characters, for 32 entries in total.
            for (int iI = 0; iI < 4; iI++)
            {
                // Composing two single characters keeps them in order: 'B' and 'C' give "BC".
                var ss = compose(part1: new[] { chartab[iI * 9] }, part2: new[] { chartab[iI * 9 + 1] });

                liste.Add(item: ss);

                for (int jI = 2; jI < 9; jI++)
                {
                    ss = chartab[iI * 9 + jI].ToString();
                    liste.Add(item: ss);
                }
            }

            // complete reduces the 32 entries to one string, which is returned as the key.
            var comp_list = complete(istr: liste);
            return comp_list[index: 0];
        }

        /// <summary>
        /// A missing file gives "" instead of an exception. Otherwise the file is streamed into
        /// MD5, and the result is 32 lowercase hex characters.
        /// </summary>
        public static string ComputeMd5HashFromFile(string filePath)
        {
            using (MainLogger.GetInstance(type: LogType.Trace, methodBase: MethodBase.GetCurrentMethod()))
            {
                if (!File.Exists(path: filePath))
                {
                    return "";
                }

                using (FileStream fs = new FileStream(path: filePath, mode: FileMode.Open, access: FileAccess.Read))
                {
                    using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                    {
                        return SecurityHelper.ConvertBytesToHexString(bytes: md5.ComputeHash(inputStream: fs));
                    }
                }
            }
        }

        /// <summary>
        /// Hashes the bytes decoded from the Base64 input, not the Base64 text itself; input that
        /// is not valid Base64 makes FromBase64String throw FormatException.
        /// </summary>
        public static string ComputeMd5HashFromBase64String(string strToHash)
        {
            using (MainLogger.GetInstance(type: LogType.Trace, methodBase: MethodBase.GetCurrentMethod()))
            {
                using (MemoryStream ms = new MemoryStream(buffer: System.Convert.FromBase64String(s: strToHash)))
                {
                    using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                    {
                        return SecurityHelper.ConvertBytesToHexString(bytes: md5.ComputeHash(inputStream: ms));
                    }
                }
            }
        }

        /// <summary>
        /// There is no existence check here, so a missing file throws from File.ReadAllBytes. The
        /// whole file is loaded into memory before hashing, and the digest is 64 lowercase hex
        /// characters.
        /// </summary>
        public static string ComputeSHA3256HashFromFile(string filePath)
        {
            using (MainLogger.GetInstance(type: LogType.Trace, methodBase: MethodBase.GetCurrentMethod()))
            {
                // ReadAllBytes holds the entire file in memory, so memory use grows with the
                // file's size.
                byte[] original = File.ReadAllBytes(path: filePath);
                using (Sha3 sha3 = Sha3.Sha3256())
                {
                    return ConvertBytesToHexString(bytes: sha3.ComputeHash(buffer: original));
                }
            }
        }

        public static string ComputeBase64FromFile(string filePath)
        {
            using (MainLogger.GetInstance(type: LogType.Trace, methodBase: MethodBase.GetCurrentMethod()))
            {
                return Convert.ToBase64String(inArray: File.ReadAllBytes(path: filePath));
            }
        }

        public static void FromBase64ContentFile(string filePath, string data)
        {
            using (MainLogger.GetInstance(type: LogType.Trace, methodBase: MethodBase.GetCurrentMethod()))
            {
                var bytes = Convert.FromBase64String(s: data);
                File.WriteAllBytes(path: filePath, bytes: bytes);
            }
        }

        /// <summary>
        /// Each byte becomes two lowercase hex digits, so 0x0A gives "0a"; the output is always
        /// twice as long as the input.
        /// </summary>
        private static string ConvertBytesToHexString(IEnumerable<byte> bytes)
        {
            using (MainLogger.GetInstance(type: LogType.Trace, methodBase: MethodBase.GetCurrentMethod()))
            {
                StringBuilder builder = new StringBuilder();
                foreach (byte b in bytes)
                {
                    // "x2" pads with a leading zero so every byte takes exactly two characters.
                    builder.Append(value: b.ToString(format: "x2"));
                }

                return builder.ToString();
            }
        }

        /// <summary>
        /// Returns Base64 text of the DES output. DESCryptoServiceProvider defaults to CBC with
        /// PKCS7 padding, so the output is a multiple of eight bytes, for example 8 bytes for a
        /// 5-byte input.
        /// </summary>
        public static string Encrypt(string stringToEncrypt)
        {
            using (MainLogger.GetInstance(type: LogType.Info, methodBase: MethodBase.GetCurrentMethod()))
            {
                var encoding = Encoding.UTF8;
                // DES needs an 8-byte key, so these eight characters must encode to eight UTF-8
                // bytes.
                var KEY = encoding.GetBytes(s: SecurityHelper.EncryptionKey().Substring(startIndex: 0, length: 8));
                var des = new DESCryptoServiceProvider();
                var bytes = encoding.GetBytes(s: stringToEncrypt);

                using (MemoryStream stream = new MemoryStream())
                {
                    // FlushFinalBlock writes the padded last block; without it, the stream would
                    // be missing the final bytes.
                    using (CryptoStream cryptostream = new CryptoStream(stream: stream, transform: des.CreateEncryptor(rgbKey: KEY, rgbIV: IV), mode: CryptoStreamMode.Write))
                    {
                        cryptostream.Write(buffer: bytes, offset: 0, count: bytes.Length);
                        cryptostream.FlushFinalBlock();
                    }

                    // The memory stream is read after the crypto stream has been disposed, and
                    // that disposal already flushed everything.
                    return System.Convert.ToBase64String(inArray: stream.ToArray());
                }
            }
        }

        /// <summary>
        /// Reverses Encrypt when type is not "old"; with "old" it uses the constant key and IV_low.
        /// A null or empty input is returned as it is, and input that is not Base64 throws
        /// FormatException.
        /// </summary>
        public static string Decrypt(string stringToDecrypt, string type = "default")
        {
            using (MainLogger.GetInstance(type: LogType.Info, methodBase: MethodBase.GetCurrentMethod()))
            {
                // Lets callers pass settings that were never set without any special handling.
                if (string.IsNullOrEmpty(value: stringToDecrypt))
                {
                    return stringToDecrypt;
                }

                var encoding = Encoding.UTF8;

                string key_part;
                // Any value other than exactly "old", including the default, selects the same key
                // and IV as Encrypt.
                var old_key = type == "old";
                if (old_key)
                {
                    key_part = EncryptionKey_low;
                }
                else
                {
                    key_part = SecurityHelper.EncryptionKey();
                }

                // Only the first eight characters are used, so a shorter key_part throws
                // ArgumentOutOfRangeException from Substring.
                var KEY = encoding.GetBytes(s: key_part.Substring(startIndex: 0, length: 8));

                var des = new DESCryptoServiceProvider();
                var inputByteArray = Convert.FromBase64String(s: stringToDecrypt);

                using (MemoryStream ms = new MemoryStream())
                {
                    byte[] vector;
                    if (old_key)
                    {
                        vector = IV_low;
                    }
                    else
                    {
                        vector = IV;
                    }

                    // Writing ciphertext into a decryptor stream puts the plaintext into ms;
                    // FlushFinalBlock checks and removes the padding.
                    using (CryptoStream cs = new CryptoStream(stream: ms, transform: des.CreateDecryptor(rgbKey: KEY, rgbIV: vector), mode: CryptoStreamMode.Write))
                    {
                        cs.Write(buffer: inputByteArray, offset: 0, count: inputByteArray.Length);
                        cs.FlushFinalBlock();
                    }

                    return encoding.GetString(bytes: ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the string and returns 32 lowercase hex characters; a null
        /// input throws from GetBytes.
        /// </summary>
        public static string ComputeMd5HashFromString(string strToHash)
        {
            using (MainLogger.GetInstance(type: LogType.Trace, methodBase: MethodBase.GetCurrentMethod()))
            {
                MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
                // UTF-8 makes the hash of non-ASCII text the same on every machine, whatever its
                // code page.
                byte[] buffer = Encoding.UTF8.GetBytes(s: strToHash);
                return SecurityHelper.ConvertBytesToHexString(bytes: md5Hasher.ComputeHash(buffer: buffer));
            }
        }

        #endregion Methods
    }
}
