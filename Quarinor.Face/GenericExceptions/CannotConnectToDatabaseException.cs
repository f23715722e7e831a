using System;

namespace Quarinor.Face.GenericExceptions
{
    /// <summary>
    /// A face could not connect to its tool's database; the message says why when the tool told.
    /// </summary>
    public class CannotConnectToDatabaseException : Exception
    {
        public CannotConnectToDatabaseException(string message)
            : base(message)
        {
        }
    }
}
