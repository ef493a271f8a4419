using System;
using System.Security.Cryptography;
using System.Text;

namespace Slots.Common.Helpers
{
    /// <summary>
    /// MD5 of a string (UTF-8), as hex: the cache names its files by it.
    /// </summary>
    public static class MD5Core
    {
        public static string GetHashString(string input)
        {
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
