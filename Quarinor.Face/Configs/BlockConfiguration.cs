using System;
using System.Xml.Serialization;

namespace Quarinor.Face.Configs
{
    /// <summary>
    /// The columns (attributes) a block's requirements are read from.
    /// </summary>
    [Serializable]
    public class BlockConfiguration
    {
        public string BlockName { get; set; }

        public IdName CodeColumn { get; set; }

        public IdName TitleColumn { get; set; }

        public IdName DescriptionColumn { get; set; }

        public IdName AuthorColumn { get; set; }

        public IdName CreationDateColumn { get; set; }

        public IdName ModificationDateColumn { get; set; }

        /// <summary>
        /// Set while editing, once the block's columns were chosen (not saved).
        /// </summary>
        [XmlIgnore]
        public bool HasBeenConfigured { get; set; }
    }
}
