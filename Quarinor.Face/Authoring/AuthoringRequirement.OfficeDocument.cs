using System;

namespace Quarinor.Face.Authoring
{
    public partial class AuthoringRequirement
    {
        /// <summary>
        /// A requirement read from an Office document: no version count, OLE objects, author
        /// e-mail, volatility, attachments or extra attributes.
        /// </summary>
        public AuthoringRequirement(AuthoringBlock block, string parentCode, string code, string absoluteNumber, string blockName,
            string url, string header, string description, int level, DateTime creationDate, DateTime lastModificationDate,
            string author, string lastModificationUser, string objectType, Link[] traces, string status,
            string[] parentCodes, string[] childCodes)
            : this(block, parentCode, code, absoluteNumber, blockName, url, header, description, level, creationDate, lastModificationDate,
                author, lastModificationUser, objectType, traces, status, parentCodes, childCodes, 0, 0, string.Empty, 0, 0, null)
        {
        }

        /// <summary>
        /// When the requirement's text was last changed (the last modification date).
        /// </summary>
        public DateTime ModificationDate
        {
            get { return LastModificationDate; }
            set { LastModificationDate = value; }
        }

        /// <summary>
        /// When the requirement's quality was last assessed.
        /// </summary>
        public DateTime QualityDate { get; set; }
    }
}
