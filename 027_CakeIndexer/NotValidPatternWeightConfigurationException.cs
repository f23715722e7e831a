using System;

namespace Cake.Indexer
{
    /// <summary>
    /// The weights given to the patterns chosen for indexing can't be used together; the message says which.
    /// </summary>
    public class NotValidPatternWeightConfigurationException : Exception
    {
        public NotValidPatternWeightConfigurationException(string WeightMessage)
            : base(WeightMessage)
        {
        }

        /// <summary>
        /// What is wrong with the weights, for the user.
        /// </summary>
        public string GetWeightMessage()
        {
            return Message;
        }
    }
}
