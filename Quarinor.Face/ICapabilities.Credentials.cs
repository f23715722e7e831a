namespace Quarinor.Face
{
    public partial interface ICapabilities
    {
        /// <summary>
        /// Whether the user's credentials of the tool may be kept for the next login.
        /// </summary>
        bool CanSaveCredentials { get; }
    }
}
