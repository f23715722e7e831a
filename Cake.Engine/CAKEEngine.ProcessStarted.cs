namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// A long process begins: its status text and how many steps it takes.
        /// </summary>
        public delegate void ProcessStartedEventHandler(object sender, string status, int maxElements);
    }
}
