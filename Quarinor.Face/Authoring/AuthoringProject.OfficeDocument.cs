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

        /// <summary>
        /// Gives the project the code and name it has in the Office document (Rhapsody mode).
        /// </summary>
        public void ChangeNameAndCodeForRhapsody(string code, string name)
        {
            Code = code;
            Name = name;
        }
    }
}
