using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class CAKEElement
    {
        /// <summary>
        /// Puts the element back in a state it had (an operation on it failed), as it is: no change is recorded.
        /// </summary>
        public void ResetStateWithoutMachineState(CAKEElementState State)
        {
            this.State = State;
        }
    }
}
