namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Whether the rules the quality assessment (XQA) runs have been loaded for this engine.
        /// </summary>
        public bool IsRBSContentLoadedforXQA { get; internal set; }
    }
}
