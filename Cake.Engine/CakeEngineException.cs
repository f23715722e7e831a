using System;

namespace Cake.Engine
{
    /// <summary>
    /// An engine that cannot be created on or loaded from its repository.
    /// </summary>
    public class CakeEngineException : Exception
    {
        public CakeEngineException(string message) : base(message)
        {
        }
    }
}
