namespace Quarinor.Face
{
    /// <summary>
    /// What a requirements tool lets the faces do.
    /// </summary>
    public partial class DatabaseCapabilities
    {
        public bool BlockInternalCodesAreUniqueAtRepositoryLevel { get; set; }

        public bool CanCreateNewRequirements { get; set; }

        public bool CanSaveCredentials { get; set; }
    }
}
