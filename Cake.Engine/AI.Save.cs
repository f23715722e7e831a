namespace Cake.Engine
{
    public partial class AI
    {
        /// <summary>
        /// The engine the configuration is stored in; null for one made apart from an engine.
        /// </summary>
        public CAKEEngine Engine { get; internal set; }

        /// <summary>
        /// Stores the configuration in its engine under its code (the engine holds its stored configurations in
        /// memory, so this is the configuration's save).
        /// </summary>
        public void Save(bool Commit = true)
        {
            if (Engine != null)
            {
                Engine.AIs[InternalCode] = this;
            }
        }
    }
}
