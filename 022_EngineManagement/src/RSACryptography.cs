using Core.Security;
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Providee a way to encrypt using RSA algorythm
/// </summary>
internal static class RSACryptography
{
    /// <summary>
    /// Pub key RSA
    /// </summary>
    private static string puk()
    {
        // Public half of the key pair, in the XML form that FromXmlString reads. Encrypt uses only
        // this key, so anyone holding it can produce values that Decrypt accepts.
        return @"<RSAKeyValue><Modulus>sePuiFziX2+t0NJYdZIp7KOdWawosp4SUAw6WCgb1NLXERKAXXShJ7Myd4qRr4dSI0tvEkR307gBjVxPpS2isB8zjXcMmMUMnWcMVSgkj3cIfppcsKXli39hCscntQfTKSu1em4uMhTxPyPcObclzQVQgXPm5UV0auZ4wxIsiGs=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
    }

    /// <summary>
    /// Priv key RSA
    /// </summary>
    private static string prk()
    {
        // Private half, used only by Decrypt. It must belong to the same pair as puk, or every
        // Decrypt fails.
        return @"RSA_PRIVATE_KEY_XML_PLACEHOLDER";
    }

    /// <summary>
    /// Encrypt by RSA a text
    /// </summary>
    /// <param name="PlainText">Text in clear</param>
    /// <param name="throwsExceptions">throws Exceptions?</param>
    /// <returns>Encoded 64 text</returns>
    internal static string Encrypt(string PlainText, bool throwsExceptions)
    {
        try
        {
            // A new provider is built on each call, so no key state is shared between threads or
            // calls.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(puk());

            // False selects PKCS#1 v1.5 padding, which Decrypt must match. The UTF-8 bytes must
            // fit in one RSA block, which is the key length minus 11 bytes. Longer text throws
            // here.
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(PlainText), false));
        }
        catch (Exception exc)
        {
            // Every failure is wrapped in one exception type, including a null PlainText or a bad
            // key.
            if (throwsExceptions)
            {
                throw new RSACryptographyException(exc);
            }

            // In quiet mode the caller gets null instead of an exception and must check for it.
            return null;
        }
    }

    /// <summary>
    /// Decrypt by RSA a crypted text
    /// </summary>
    /// <param name="EncryptedText">text encrypted</param>
    /// <param name="throwsExceptions">throws Exceptions?</param>
    /// <returns>Text decrypted</returns>
    internal static string Decrypt(string EncryptedText, bool throwsExceptions)
    {
        try
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(prk());

            // Input that is not valid Base64, or was not made with the matching public key and
            // padding, throws here and lands in the catch.
            byte[] msg = rsa.Decrypt(Convert.FromBase64String(EncryptedText), false);

            return Encoding.UTF8.GetString(msg);
        }
        catch (Exception exc)
        {
            if (throwsExceptions)
            {
                throw new RSACryptographyException(exc);
            }
            // A failed decrypt is reported as null, never as an empty string.
            return null;
        }
    }
}
