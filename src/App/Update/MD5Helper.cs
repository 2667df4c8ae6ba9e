/*
 * Hashes a string (as UTF-8) or a file's bytes with MD5 and compares the hex digest to the given
 * hash, ignoring case; a null or empty hash never matches.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZalsaTia.App.Update
{
    /// <summary>
    /// MD5 comparisons: the serial key check and the check of a downloaded file.
    /// </summary>
    public static class MD5Helper
    {
        public static bool verifyMd5Hash(string input, string hash)
        {
            return compare(Encoding.UTF8.GetBytes(input ?? string.Empty), hash);
        }

        public static bool VerifyFileHash(string fileName, string hash)
        {
            return compare(File.ReadAllBytes(fileName), hash);
        }

        private static bool compare(byte[] data, string hash)
        {
            if (string.IsNullOrEmpty(hash))
                return false;
            using (MD5 md5 = MD5.Create())
            {
                // BitConverter gives pairs such as "A1-0F"; removing the dashes leaves 32 hex
                // digits to compare.
                string hex = BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "");
                return StringComparer.OrdinalIgnoreCase.Equals(hex, hash);
            }
        }
    }
}
