/*
 * Provides two reversible string encodings: a shift-and-hex scheme (CiphString/UnCiphString) and
 * RSA using key XML built into the class. Encrypt/Decrypt run one RSA operation with PKCS#1 v1.5
 * padding on UTF-8 bytes, so the input must fit in one block. EncryptText/DecryptText split UTF-32
 * bytes into OAEP-sized chunks and join fixed-length Base64 blocks. Each encrypt method pairs only
 * with its own decrypt, because padding, text encoding and block layout differ. On failure,
 * methods return null, "Error" or partial output, or, when throwsExceptions is set, wrap the error
 * in RSACryptographyException.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Collections;
using Cake.Utilities;

namespace Cake.DomainReuser
{
    internal class Cryptography
    {
        /// <summary>
        /// Adds each character's position to its character code and appends the sum as uppercase
        /// hex without padding. For "AB" that gives 65+0 → "41" and 66+1 → "43", so the result is
        /// "4143". On any exception, including null input, the error is logged and whatever was
        /// built so far is returned.
        /// </summary>
        internal static string CiphString(string strPlainText)
        {
            string strResult = string.Empty;
            int iCar;

            try
            {

                for (int i = 0; i < strPlainText.Length; i++)
                {
                    iCar = Microsoft.VisualBasic.Strings.Asc(strPlainText.Substring(i, 1));
                    iCar += i;
                    strResult += iCar.ToString("X");
                }
            }
            catch (Exception EXC)
            {
                LogV15.GetInstance().WriteException(EXC);
            }

            return strResult;
        }

        /// <summary>
        /// Reverses CiphString two hex digits at a time, so the round trip holds only while every
        /// code plus position stays between 0x10 and 0xFF. Any failure is logged and the literal
        /// "Error" is returned.
        /// </summary>
        internal static string UnCiphString(string strCipheredText)
        {
            string strResult = string.Empty;
            string sTmp = string.Empty;
            char sCar;

            try
            {
                for (int i = 0; i < strCipheredText.Length; i++)
                {
                    // Even positions start a new pair and odd positions complete it; with an odd
                    // length the last lone digit is dropped.
                    if (i % 2 == 0)
                    {
                        sTmp = strCipheredText.Substring(i, 1);
                    }
                    else
                    {
                        sTmp += strCipheredText.Substring(i, 1);

                        int value = 0;
                        if (int.TryParse((Microsoft.VisualBasic.Conversion.Int("&h" + sTmp)).ToString(), out value))
                        {
                            // (i - 1) / 2 is the pair's position. For "4143", i = 3 gives 1, so
                            // 0x43 - 1 = 66, which is 'B'.
                            sCar = Microsoft.VisualBasic.Strings.Chr(value - (i - 1) / 2);
                            strResult += sCar;
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                }

                return strResult;
            }
            catch (Exception EXC)
            {
                LogV15.GetInstance().WriteException(EXC);
                return ("Error");
            }
        }
    }

    /// <summary>
    /// Como chaves privadas NÃO são boas para fazer épublicas, segue instrução de como gerar uma nova chave e usá-la persistida no registro do Windows ao invés de usar as abaixo dentro do código-fonte:
    /// https://msdn.microsoft.com/en-us/library/if3wbf62(v=vs.110).aspx
    /// </summary>
    internal sealed class RSACryptography
    {
        /// <summary>
        /// Shared by every call: EncryptText and DecryptText overwrite it with the size of the key
        /// they load, and IsKeySizeValid checks that value.
        /// </summary>
        static int keySize = 384; //Recomended: 2048

        /// <summary>
        /// Public key as XML for RSACryptoServiceProvider.FromXmlString; read by Encrypt and
        /// EncryptText.
        /// </summary>
        private static string puk()
        {
            return
                    "YOUR_RSA_PUBLIC_KEY_XML";
        }
        
        /// <summary>
        /// Private key as XML; Decrypt and DecryptText need it because decryption requires the
        /// private part.
        /// </summary>
        private static string prk()
        {
            return 
                "YOUR_RSA_PRIVATE_KEY_XML";
        }

        internal static string Encrypt(string plainText)
        {
            return Encrypt(plainText, false);
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes in a single RSA operation with PKCS#1 v1.5 padding, so the
        /// input can be at most the key's byte length minus 11. The Base64 output can only be read
        /// back by Decrypt.
        /// </summary>
        internal static string Encrypt(string PlainText, bool throwsExceptions)
        {
            RSACryptoServiceProvider RSA = null;

            try
            {
                RSA = new RSACryptoServiceProvider();
                RSA.FromXmlString(puk());

                byte[] byteCypher = RSA.Encrypt(System.Text.Encoding.UTF8.GetBytes(PlainText), false);

                return Convert.ToBase64String(byteCypher);
            }
            catch (Exception exception)
            {
                if (throwsExceptions)
                {
                    throw new Core.Security.RSACryptographyException(exception);
                }

                return null;
            }
        }

        #region new encrypt and descrypt without character limit

        /// <summary>
        /// Accepts 384 to 16384 bits in steps of 8.
        /// </summary>
        private static bool IsKeySizeValid(int keySize)
        {
            //Default max key size = 16384 bits (usually the safest is three times the standard recommendation:
            //5120 bits and only in very specific cases: 15360 bits)
            //see https://www.digicert.com/ssl-support/pki-recommended-minimum-key-sizes.htm

            //In .NET, the default max key size = 16384 bits 
            //see https://msdn.microsoft.com/en-us/library/system.security.cryptography.asymmetricalgorithm.keysize%28v=vs.110%29.aspx
            //for changing the default max key size to, for example, 32768 bits see
            //https://msdn.microsoft.com/en-us/library/b15dxkf7(v=vs.110).aspx

            return keySize >= 384 && keySize <= 16384 && keySize % 8 == 0;
        }

        /// <summary>
        /// Chunked encryption for text of any length. Each chunk is OAEP-encrypted to exactly
        /// keySize/8 bytes, so its Base64 has a fixed length, and DecryptText relies on that length
        /// to split the result.
        /// </summary>
        public static string EncryptText(string text, bool throwsExceptions)
        {
            try
            {
                // Create a new instance of RSACryptoServiceProvider.
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                //Import the RSA Key information. This only needs toinclude the public key information.
                rsa.FromXmlString(puk());

                keySize = rsa.KeySize;
                //keySize / 8 : bits into bytes
                //keySize / 8 - 42 : OAEP padding needs 42 bytes
                //see https://tools.ietf.org/html/rfc3447#section-7.1.1
                int bufferSize = keySize / 8;

                // UTF-32 makes every character four bytes; DecryptText decodes with the same
                // encoding.
                byte[] bytes = Encoding.UTF32.GetBytes(text);

                // Example with a 2048-bit key: 256 - 42 = 214 bytes per chunk. 100 characters give
                // 400 bytes, so iterations = 1.
                int bytesCount = bufferSize - 42;
                int length = bytes.Length;
                int iterations = length / bytesCount;

                StringBuilder stringBuilder = new StringBuilder();
                //Verify that the key size is valid.
                if (!IsKeySizeValid(keySize))
                {
                    throw new ArgumentException("The provided key size is invalid.", "keySize");
                }

                //Encrypt the string.
                for (int i = 0; i <= iterations; i++)
                {
                    // The loop runs iterations + 1 times so the remainder gets its own chunk: for
                    // 400 bytes, chunk 0 holds 214 bytes and chunk 1 holds 186. When the length is
                    // an exact multiple, the last chunk is zero-length.
                    byte[] tempEncryptFix = new byte[(length - (bytesCount * i) > bytesCount) ? bytesCount : length - (bytesCount * i)];
                    Buffer.BlockCopy(bytes, bytesCount * i, tempEncryptFix, 0, tempEncryptFix.Length);
                    // true selects OAEP padding, matching the 42-byte allowance above and the
                    // Decrypt(..., true) in DecryptText.
                    byte[] tempResult = rsa.Encrypt(tempEncryptFix, true);
                    stringBuilder.Append(Convert.ToBase64String(tempResult));
                }

                return stringBuilder.ToString();
            }
            catch (Exception exception)
            {
                if (throwsExceptions)
                {
                    throw new Core.Security.RSACryptographyException(exception);
                }

                return null;
            }
        }

        #endregion

        internal static string Decrypt(string encryptedText)
        {
            return Decrypt(encryptedText, false);
        }

        /// <summary>
        /// Reverses Encrypt: Base64 decoding, PKCS#1 v1.5 decryption with the private key, then
        /// UTF-8 decoding.
        /// </summary>
        internal static string Decrypt(string encryptedText, bool throwsExceptions)
        {
            RSACryptoServiceProvider RSA = null;

            try
            {
                RSA = new RSACryptoServiceProvider();
                RSA.FromXmlString(prk());

                byte[] byteCypher = RSA.Decrypt(Convert.FromBase64String(encryptedText), false);

                return System.Text.Encoding.UTF8.GetString(byteCypher);
            }
            catch (Exception exception)
            {
                if (throwsExceptions)
                {
                    throw new Core.Security.RSACryptographyException(exception);
                }

                return null;
            }
        }

        #region new encrypt and descrypt without character limit

        /// <summary>
        /// Decrypt a text..
        /// </summary>
        /// <param name="text">The text for decrypt.</param>
        /// <param name="throwsExceptions">Whether errors are thrown instead of returning null.</param>
        /// <returns>Text descring.</returns>
        public static string DecryptText(string text, bool throwsExceptions)
        {
            try
            {
                // Create a new instance of RSACryptoServiceProvider.
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                //Import the RSA Key information. This needs to include the private key information.
                rsa.FromXmlString(prk());

                // keySize comes from the loaded private key, so it must match the key EncryptText
                // used or the block boundaries will not line up.
                keySize = rsa.KeySize;
                //keySize / 8 : bits into bytes
                //keySize / 8 / 3 : EnCrypt bate takes up 3 bytes
                //(keySize / 8 / 3) * 4 : Base64 uses 4 bytes for every three bytes that EnCrypt returns
                //(keySize / 8 % 3 != 0) : s Base64 padded if not contain multiple of three bytes
                //see https://tools.ietf.org/html/rfc2045 Page 25
                int base64BlockSize = ((keySize / 8) % 3 != 0) ? (((keySize / 8) / 3) * 4) + 4 : ((keySize / 8) / 3) * 4;

                // Example for a 2048-bit key: 256 bytes encode to 344 Base64 characters (256 % 3 =
                // 1, so 85 × 4 + 4), and a 688-character text gives two blocks. Trailing
                // characters short of a full block are ignored.
                int iterations = text.Length / base64BlockSize;
                ArrayList arrayList = new ArrayList();

                for (int i = 0; i < iterations; i++)
                {
                    byte[] temp = Convert.FromBase64String(text.Substring(base64BlockSize * i, base64BlockSize));
                    arrayList.AddRange(rsa.Decrypt(temp, true));
                }

                // Bytes from all blocks are joined before UTF-32 decoding, so a character whose
                // four bytes were split across two chunks is still decoded whole.
                return Encoding.UTF32.GetString(arrayList.ToArray(Type.GetType("System.Byte")) as byte[]);
            }
            catch (Exception exception)
            {
                if (throwsExceptions)
                {
                    throw new Core.Security.RSACryptographyException(exception);
                }

                return null;
            }
        }

        #endregion
    }
}
