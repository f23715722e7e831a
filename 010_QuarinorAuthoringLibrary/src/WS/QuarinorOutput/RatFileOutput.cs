namespace Quarinor.Authoring.Library.WS.QuarinorOutput
{
    using Quarinor.Authoring.Library.Properties;
    using Quarinor.Authoring.Library.Errors;

    /// <summary>
    /// The RatFileOutput class
    /// </summary>
    public class RatFileOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatFileOutput() : base() { }

        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session Identifier</param>
        public RatFileOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets the base64 file
        /// </summary>
        public string FileBase64 { get; set; }

        /// <summary>
        /// Gets or sets de filename
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the datatype
        /// </summary>
        public string Datatype { get; set; }
    }
}
