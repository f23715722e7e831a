namespace Cake.Engine
{
    public partial class Pattern
    {
        /// <summary>
        /// How many transformation links join the pattern to another (the transformation editor counts them).
        /// </summary>
        public int NumberOfLinks { get; set; }

        /// <summary>
        /// Saves the pattern: it is kept in its engine's patterns.
        /// </summary>
        public void Save(bool Commit)
        {
            if (Engine != null)
            {
                Engine.Patterns[InternalCode] = this;
            }
            if (State != Enums.CAKEElementState.Deleted)
            {
                State = Enums.CAKEElementState.Loaded;
            }
        }
    }
}
