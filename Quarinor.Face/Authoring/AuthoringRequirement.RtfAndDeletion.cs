namespace Quarinor.Face.Authoring
{
    public partial class AuthoringRequirement
    {
        public string DescriptionRtf => Description;

        /// <summary>
        /// Takes the requirement out of its block.
        /// </summary>
        public void MarkAsDeleted()
        {
            _block?.ExcludeWorkproductFromBlock(this);
        }
    }
}
