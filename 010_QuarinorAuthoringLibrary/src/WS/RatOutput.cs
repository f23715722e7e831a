using Quarinor.Authoring.Library.Errors;
using Quarinor.Authoring.Library.Properties;

namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatOutput class
    /// </summary>
    public class RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatOutput() { }

        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session Identifier</param>
        public RatOutput(string sessionId)
        {
            // Only the identifier is set here. Success stays false and ErrorType stays 0, which
            // matches ErrorCode.NoError, until the caller sets them.
            this.SessionId = sessionId;
        }

        /// <summary>
        /// Gets or sets the session identifier
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// Gets or sets the type of error (behind the exception).
        /// </summary>
        public int ErrorType { get; set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the success flag.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Gets or sets the type of text detected
        /// </summary>
        public string TypeOfTextDetected { get; set; }

        /// <summary>
        /// Gets or sets the text processed
        /// </summary>
        public string TextProcessed { get; set; }
    }
}
