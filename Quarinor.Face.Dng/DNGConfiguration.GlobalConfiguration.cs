using System;

namespace Quarinor.Face.Dng
{
    public partial class DNGConfiguration
    {
        /// <summary>
        /// The configuration's own type, which the window's bindings compare.
        /// </summary>
        public Type MyType
        {
            get { return GetType(); }
        }

        /// <summary>
        /// The global configuration through which this configuration was chosen (null: chosen directly).
        /// </summary>
        public string GlobalCOnfigurationUri { get; set; }
    }
}
