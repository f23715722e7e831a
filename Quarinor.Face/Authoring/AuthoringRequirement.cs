/*
 * Holds one requirement of an authoring block with every value the client passes: texts, dates,
 * people, traces, relations, counters and extra attributes. The constructor only stores these
 * values. Adding the requirement to the block's list is left to
 * AuthoringBlock.AddBlockRequirement, which uses WorkProductInternalCode to replace a requirement
 * that has the same code. Clear releases the bulky data and the block link while leaving the
 * identifying values in place.
 */
using System;

namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// A requirement of an authoring block, as the client passes it.
    /// </summary>
    public partial class AuthoringRequirement : IRequirement
    {
        public AuthoringRequirement(AuthoringBlock block, string parentCode, string code, string absoluteNumber, string blockName,
            string url, string header, string description, int level, DateTime creationDate, DateTime lastModificationDate,
            string author, string lastModificationUser, string objectType, Link[] traces, string status,
            string[] parentCodes, string[] childCodes, int allVersionCounter, int oleObjects, string authorEmail,
            int moduleVolatility, int attachments, AdditionalAttribute[] attributes)
        {
            // Only kept here. The block's requirement list is not touched.
            _block = block;
            ParentCode = parentCode;
            WorkProductInternalCode = code;
            AbsoluteNumber = absoluteNumber;
            BlockName = blockName;
            WorkProductUri = url;
            Header = header;
            Description = description;
            Level = level;
            CreationDate = creationDate;
            LastModificationDate = lastModificationDate;
            Author = author;
            LastModificationUser = lastModificationUser;
            ObjectType = objectType;
            Traces = traces;
            Status = status;
            ParentCodes = parentCodes;
            ChildCodes = childCodes;
            AllVersionCounter = allVersionCounter;
            OleObjects = oleObjects;
            AuthorEmail = authorEmail;
            ModuleVolatility = moduleVolatility;
            Attachments = attachments;
            Attributes = attributes;
        }

        /// <summary>
        /// Kept as the concrete type and exposed through Block. Clear sets it to null.
        /// </summary>
        private AuthoringBlock _block;

        public IBlock Block => _block;

        public string ParentCode { get; }

        /// <summary>
        /// Writable, and AuthoringBlock.AddBlockRequirement matches on it when replacing, so
        /// changing it after adding affects which entries a later replacement removes.
        /// </summary>
        public string WorkProductInternalCode { get; set; }

        public string AbsoluteNumber { get; }

        public string BlockName { get; }

        public string WorkProductUri { get; set; }

        public string Header { get; private set; }

        public string Description { get; set; }

        public int Level { get; }

        public DateTime CreationDate { get; }

        public DateTime LastModificationDate { get; private set; }

        public string Author { get; }

        public string LastModificationUser { get; }

        public string ObjectType { get; }

        public Link[] Traces { get; private set; }

        public string Status { get; }

        public string[] ParentCodes { get; }

        public string[] ChildCodes { get; }

        public int AllVersionCounter { get; }

        public int OleObjects { get; }

        public string AuthorEmail { get; }

        public int ModuleVolatility { get; }

        public int Attachments { get; }

        public AdditionalAttribute[] Attributes { get; private set; }

        /// <summary>
        /// Drops the texts, traces and attributes and the link to the block.
        /// </summary>
        public void Clear()
        {
            // After Clear, Block, Header, Description, Traces and Attributes read null. The codes,
            // dates and counters stay as they were.
            Header = null;
            Description = null;
            Traces = null;
            Attributes = null;
            _block = null;
        }
    }
}
