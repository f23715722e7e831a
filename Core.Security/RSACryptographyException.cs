using System;

namespace Core.Security
{
    /// <summary>
    /// An RSA encryption or decryption that failed; the failure is the inner exception.
    /// </summary>
    public class RSACryptographyException : Exception
    {
        public RSACryptographyException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }
    }
}
