using System;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Library
    {
        /// <summary>
        /// The library's type, version and description as its definition gave them when it was imported.
        /// </summary>
        public LibType Type { get; set; }

        public double Version { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The comments the user wrote when importing it.
        /// </summary>
        public string Comments { get; set; }

        public DateTime ImportedOn { get; set; }

        /// <summary>
        /// The KE an external connector's knowledge hangs from (its connection's KeId); null when none or it goes into the
        /// domain.
        /// </summary>
        public KE ContainerKE
        {
            get
            {
                int? keId = ExternalConnectorRow?.NullableKeId;
                return keId.HasValue && keId.Value > 0 ? Engine.KEFromCode(keId.Value) : null;
            }
        }
    }
}
