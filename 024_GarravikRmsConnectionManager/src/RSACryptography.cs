/*
 * Encrypts strings with RSA and decrypts them back. Encrypt turns UTF-8 text into Base64
 * ciphertext using the public key in puk, and Decrypt reverses this using the key in prk. Each
 * call builds its own provider, so calls share no state. The one-argument overloads return null on
 * any failure. The two-argument forms can instead throw the error wrapped in
 * RSACryptographyException.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Core.Security;
using Microsoft.VisualBasic.CompilerServices;

namespace Garravik.RmsConnectionManager;

internal sealed class RSACryptography
{
    // Properties
    private static string puk => "<RSAKeyValue><Modulus>sePuiFziX2+t0NJYdZIp7KOdWawosp4SUAw6WCgb1NLXERKAXXShJ7Myd4qRr4dSI0tvEkR307gBjVxPpS2isB8zjXcMmMUMnWcMVSgkj3cIfppcsKXli39hCscntQfTKSu1em4uMhTxPyPcObclzQVQgXPm5UV0auZ4wxIsiGs=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
    private static string prk => "<RSAKeyValue>PRIVATE_KEY_PLACEHOLDER</RSAKeyValue>";

    internal static string Encrypt(string PlainText)
    {
        return Encrypt(PlainText, false);
    }

    internal static string Encrypt(string PlainText, bool throwsExceptions)
    {
        string result;
        try
        {
            var rsaCryptoServiceProvider = new RSACryptoServiceProvider();
            rsaCryptoServiceProvider.FromXmlString(RSACryptography.puk);
            // Encryption uses PKCS#1 v1.5 padding (fOAEP false). Decrypt must use the same
            // setting. Text whose UTF-8 bytes exceed what one RSA block holds throws here.
            result = System.Convert.ToBase64String(rsaCryptoServiceProvider.Encrypt(Encoding.UTF8.GetBytes(PlainText), false));
        }
        catch (Exception ex)
        {
            // SetProjectError and ClearProjectError keep the Visual Basic Err state in step. When
            // throwsExceptions is true, the error is rethrown before it is cleared.
            ProjectData.SetProjectError(ex);
            if (throwsExceptions)
            {
                throw new RSACryptographyException(ex);
            }

            result = null;
            ProjectData.ClearProjectError();
        }

        return result;
    }

    internal static string Decrypt(string EncryptedText)
    {
        return Decrypt(EncryptedText, false);
    }

    internal static string Decrypt(string EncryptedText, bool throwsExceptions)
    {
        string result;
        try
        {
            var rsaCryptoServiceProvider = new RSACryptoServiceProvider();
            rsaCryptoServiceProvider.FromXmlString(RSACryptography.prk);
            // Input that is not valid Base64, or that was not encrypted with the matching key,
            // fails here. The failure ends in null or in the wrapped exception.
            var bytes = rsaCryptoServiceProvider.Decrypt(System.Convert.FromBase64String(EncryptedText), false);
            result = Encoding.UTF8.GetString(bytes);
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            if (throwsExceptions)
            {
                throw new RSACryptographyException(ex);
            }

            result = null;
            ProjectData.ClearProjectError();
        }

        return result;
    }
}
