using Privara.Licensing;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// An engine on the same repository as the one given, nothing loaded yet (the main window's configuration
        /// management fills it from a baseline); the given engine's feature manager when none is given. The global
        /// licence is checked out as for any engine.
        /// </summary>
        public CAKEEngine(CAKEEngine Other, FeatureManager FeatureManager)
            : this(false, Other.Connection, FeatureManager ?? Other.FeatureManager)
        {
        }
    }
}
