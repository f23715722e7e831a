using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// Base of every element the engine holds: its engine, its code and its state.
    /// </summary>
    public partial class CAKEElement
    {
        public CAKEElement()
        {
            State = CAKEElementState.NEW;
        }

        public CAKEElement(CAKEEngine Engine, int InternalCode)
            : this()
        {
            this.Engine = Engine;
            this.InternalCode = InternalCode;
        }

        public CAKEEngine Engine { get; set; }

        public int InternalCode { get; set; }

        public CAKEElementState State { get; set; }
    }
}
