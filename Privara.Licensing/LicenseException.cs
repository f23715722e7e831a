using System;

namespace Privara.Licensing
{
    /// <summary>
    /// Thrown when the licence server does not grant a feature that a lock asks for.
    /// </summary>
    public class LicenseException : Exception
    {
        public LicenseException(string message, int errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// The error code the licensing client returned.
        /// </summary>
        public int ErrorCode { get; private set; }
    }
}
