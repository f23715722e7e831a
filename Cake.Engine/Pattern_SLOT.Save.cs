namespace Cake.Engine
{
    public partial class Pattern_SLOT
    {
        /// <summary>
        /// Saves the slot (a slot is kept with its pattern).
        /// </summary>
        public void Save(bool Commit)
        {
            if (State != Enums.CAKEElementState.Deleted)
            {
                State = Enums.CAKEElementState.Loaded;
            }
        }
    }
}
