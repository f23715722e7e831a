/*
 * Encrypts and decrypts short strings with RSA, using key pairs held as XML strings, UTF-8 text
 * and Base64 ciphertext. Any failure is either wrapped in RSACryptographyException or logged and
 * turned into a null result.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Core.Logging;
using Core.Security;

internal sealed class RSACryptography
{
    private static string puk()
    {
        return "<RSAKeyValue><Modulus>sePuiFziX2+t0NJYdZIp7KOdWawosp4SUAw6WCgb1NLXERKAXXShJ7Myd4qRr4dSI0tvEkR307gBjVxPpS2isB8zjXcMmMUMnWcMVSgkj3cIfppcsKXli39hCscntQfTKSu1em4uMhTxPyPcObclzQVQgXPm5UV0auZ4wxIsiGs=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
    }

    private static string prk()
    {
        return "<RSAKeyValue>RSA_PRIVATE_KEY_PLACEHOLDER</RSAKeyValue>";
    }

    /// <summary>
    /// Uses the logging mode, so callers must check for null instead of catching.
    /// </summary>
    internal static string Encrypt(string PlainText)
    {
        return Encrypt(PlainText, false);
    }

    internal static string Encrypt(string PlainText, bool throwsExceptions)
    {
        try
        {
            var key = new RSACryptoServiceProvider();
            key.FromXmlString(puk());
            // Passing false selects PKCS#1 v1.5 padding rather than OAEP. The whole UTF-8 input
            // must fit in one RSA block, or the call throws and lands in the catch.
            return Convert.ToBase64String(key.Encrypt(Encoding.UTF8.GetBytes(PlainText), false));
        }
        catch (Exception ex)
        {
            // A null input also ends up here, because GetBytes throws on null.
            if (throwsExceptions)
            {
                throw new RSACryptographyException(ex);
            }

            CoreLog.GetInstance().WriteException(ex);
            return null;
        }
    }

    internal static string Decrypt(string EncryptedText)
    {
        return Decrypt(EncryptedText, false);
    }

    internal static string Decrypt(string EncryptedText, bool throwsExceptions)
    {
        try
        {
            var key = new RSACryptoServiceProvider();
            key.FromXmlString(prk());
            // This padding flag must match the one Encrypt uses. Non-Base64 input throws inside
            // FromBase64String before any decryption runs.
            var bodyBytes = key.Decrypt(Convert.FromBase64String(EncryptedText), false);

            return Encoding.UTF8.GetString(bodyBytes);
        }
        catch (Exception ex)
        {
            if (throwsExceptions)
            {
                throw new RSACryptographyException(ex);
            }

            CoreLog.GetInstance().WriteException(ex);
            return null;
        }
    }
}
