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
    }
}
