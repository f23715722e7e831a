/*
 * Stores the console column (X) and row (Y) where each field of one worker's row was first drawn,
 * so the in-place redraw can put the cursor back there.
 */
namespace Ralleno.NET.GUI.CommandPrompt
{
    public class ThreadRepresentation
    {
        public int Id { get; set; }
        public int ThreadStatus_X { get; set; }
        public int ThreadStatus_Y { get; set; }
        public int ProcessorStatus_X { get; set; }
        public int ProcessorStatus_Y { get; set; }
        public int CurrentUriType_X { get; set; }
        public int CurrentUriType_Y { get; set; }
        public int CurrentUri_X { get; set; }
        public int CurrentUri_Y{ get; set; }
    }
}
