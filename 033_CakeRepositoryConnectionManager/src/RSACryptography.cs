/*
 * Encrypts text with an RSA public key held as an XML string and decrypts it with a private key
 * held the same way, using Base64 for the ciphertext. Encrypt and Decrypt each come in two forms:
 * the one-argument form returns null on any failure, while the flagged form can instead wrap the
 * error in RSACryptographyException. The Visual Basic ProjectData calls set and clear the VB error
 * state around each caught exception.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Core.Security;
using Microsoft.VisualBasic.CompilerServices;

namespace Cake.RepositoryConnectionManager
{
    internal sealed class RSACryptography
    {
        private static string puk()
        {
            return ("<RSAKeyValue><Modulus>sePuiFziX2+t0NJYdZIp7KOdWawosp4SUAw6WCgb1NLXERKAXXShJ7Myd4qRr4dSI0tvEkR307gBjVxPpS2isB8zjXcMmMUMnWcMVSgkj3cIfppcsKXli39hCscntQfTKSu1em4uMhTxPyPcObclzQVQgXPm5UV0auZ4wxIsiGs=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");
        }

        private static string prk()
        {
            return ("<RSAKeyValue>YOUR_RSA_PRIVATE_KEY_XML</RSAKeyValue>");
        }

        internal static string Encrypt(string PlainText)
        {
            return Encrypt(PlainText, false);
        }

        internal static string Encrypt(string PlainText, bool throwsExceptions)
        {
            string str;
            try
            {
                RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
                provider.FromXmlString(puk());
                // The false argument picks PKCS#1 v1.5 padding, and Decrypt must use the same. RSA
                // caps the plaintext length by the key size, so longer UTF-8 input throws and
                // takes the catch path.
                str = System.Convert.ToBase64String(provider.Encrypt(Encoding.UTF8.GetBytes(PlainText), false));
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception exception = exception1;
                if (throwsExceptions)
                {
                    // The caught exception is passed into the wrapper, so callers can still reach
                    // the underlying error.
                    throw new RSACryptographyException(exception);
                }
                // With the flag off, a failure gives back null, so callers of the one-argument
                // Encrypt must check for null.
                str = null;
                ProjectData.ClearProjectError();
            }
            return str;
        }

        internal static string Decrypt(string EncryptedText) { return Decrypt(EncryptedText, false); }

        internal static string Decrypt(string EncryptedText, bool throwsExceptions)
        {
            string stringUTF8;
            try
            {
                RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
                provider.FromXmlString(prk());
                // A string that is not valid Base64, or that this private key cannot decrypt,
                // throws here and takes the catch path.
                byte[] rgb = provider.Decrypt(System.Convert.FromBase64String(EncryptedText), false);
                stringUTF8 = Encoding.UTF8.GetString(rgb);
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception exception = exception1;
                if (throwsExceptions)
                {
                    throw new RSACryptographyException(exception);
                }
                stringUTF8 = null;
                ProjectData.ClearProjectError();
            }
            return stringUTF8;
        }

        /// <summary>
        /// Every other member is static, so an instance holds no state.
        /// </summary>
        public RSACryptography()
        {
        }
    }
}
