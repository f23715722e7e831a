using System;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Raised when a long process of the engine (a copy) starts: its status text and how many steps it takes.
        /// </summary>
        public event ProcessStartedEventHandler ProcessStarted;

        /// <summary>
        /// Raised at each step of a long process of the engine.
        /// </summary>
        public event EventHandler ProcessNextItem;
    }
}
