namespace Quarinor.Face.Authoring
{
    public partial class AuthoringProject
    {
        /// <summary>
        /// Adds a module (block) to the project.
        /// </summary>
        public void AddModule(AuthoringBlock block)
        {
            AddBlock(block);
        }
    }
}
