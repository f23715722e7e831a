namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// The callbacks the calling program hands to the connection window and its dialogs (kept
    /// apart from the window's code so the dialogs and utilities can use them on their own).
    /// </summary>
    public partial class GarravikConnectionWindow : System.Windows.Window
    {
        /// <summary>
        /// Returns whether the license is valid and fills errorMessage when it is not.
        /// </summary>
        public delegate bool CheckLicenseDelegate(ref string errorMessage);
        /// <summary>
        /// Asks the user for a name and description of a new view; returns false when nothing
        /// should be created.
        /// </summary>
        public delegate bool createNewEmptyViewDelegate(string title, string gruopBoxTitle, string nametitle, string descriptionTitle, ref string name, ref string description);
    }
}
