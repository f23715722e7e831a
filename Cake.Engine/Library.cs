using Cake.Engine.RmsConnections;

namespace Cake.Engine
{
    /// <summary>
    /// A knowledge library of the repository: an imported library file, a quality certificate or an external
    /// connector (knowledge interface) whose knowledge is loaded from an outside source at start.
    /// </summary>
    public partial class Library : CAKEElement
    {
        public Library(CAKEEngine Engine, int InternalCode, string LibUri)
            : base(Engine, InternalCode)
        {
            this.LibUri = LibUri;
        }

        public string LibUri { get; set; }

        /// <summary>
        /// The outside source of an external connector; empty for a library.
        /// </summary>
        public string External_Uri { get; set; }

        public bool IsExternal
        {
            get { return ExternalConnectorRow != null; }
        }

        /// <summary>
        /// The position of an external connector in the start-up loading order.
        /// </summary>
        public int? RunOrder { get; set; }

        /// <summary>
        /// The connection of an external connector; null for a library.
        /// </summary>
        public RmsConnectionsRow ExternalConnectorRow { get; set; }
    }
}
