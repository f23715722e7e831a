namespace Cake.Engine
{
    public partial class GenericLog
    {
        /// <summary>
        /// Entries are appended to the file as they are written: nothing waits to be flushed.
        /// </summary>
        public void Flush()
        {
        }
    }
}
