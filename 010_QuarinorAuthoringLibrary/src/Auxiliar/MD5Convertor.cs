/*
 * Computes an MD5 hash of a string and renders it as uppercase hexadecimal; GetMD5 encodes the
 * text as ASCII, hashes the bytes and passes them to ByteArrayToString.
 */
using System;
using System.Runtime.InteropServices;

namespace Quarinor.Authoring.Library.Auxiliar
{
    /// <summary>
    /// The MD5Convertor class
    /// </summary>
    [ComVisible(false)]
    [Obsolete("This class is deprecated and will be deleted in future versions")]
    internal class MD5Convertor
    {

        internal static string GetMD5(string source)
        {
            string result = string.Empty;
            // Any exception, such as one raised for a null source, is swallowed, and the method
            // returns the empty result.
            try
            {
                byte[] buffer = System.Text.Encoding.ASCII.GetBytes(source);
                System.Security.Cryptography.MD5CryptoServiceProvider provider = new System.Security.Cryptography.MD5CryptoServiceProvider();
                result = ByteArrayToString(provider.ComputeHash(buffer));
            }
            catch { }
            return result;
        }

        internal static string ByteArrayToString(byte[] hashByte)
        {
            var sb = new System.Text.StringBuilder(hashByte.Length);
            int i = 0;
            for (i=0;i<=hashByte.Length-1;i++)
            {
                // X2 writes each byte as exactly two uppercase hex digits, so the 16 hash bytes
                // give 32 characters; for example, byte 10 becomes 0A.
                sb.Append(hashByte[i].ToString("X2"));
            }
                return sb.ToString();
        }
    }
}
