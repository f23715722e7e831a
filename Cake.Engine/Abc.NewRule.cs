namespace Cake.Engine
{
    public partial class Abc
    {
        /// <summary>
        /// A new rule with the engine's next code, added to the engine's rules when synchronized. The library code
        /// and the comment a rule has in a repository are not kept by the engine in memory.
        /// </summary>
        public Abc(CAKEEngine Engine, string A, string B, int C, string RegularExpression, string Description, bool Synchronize, int LibId, bool RunIteratively, string Comment)
            : this(Engine, Engine.NewElementCode(), A, B, C, RegularExpression, Description, RunIteratively)
        {
            if (Synchronize)
            {
                Engine.Abcs.Add(InternalCode, this);
            }
        }
    }
}
