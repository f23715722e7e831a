using System;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Raised when a long process of the engine ends; the screens that list its elements reload then.
        /// </summary>
        public event EventHandler ProcessFinished;
    }
}
