namespace Quarinor.Dal
{
    /// <summary>
    /// State of a quality process over the blocks whose statistics are read.
    /// </summary>
    public class ProcessState
    {
        public bool Cancelled { get; set; }
    }
}
