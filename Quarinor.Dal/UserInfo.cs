namespace Quarinor.Dal
{
    /// <summary>
    /// Correctness counts of a block (or of the blocks read together): how many requirements fall in each quality level.
    /// </summary>
    public class UserInfo
    {
        public int NumHigh { get; set; }
        public int NumMedium { get; set; }
        public int NumLow { get; set; }
        public int NumNotAvailable { get; set; }
        public int NumNone { get; set; }
    }
}
