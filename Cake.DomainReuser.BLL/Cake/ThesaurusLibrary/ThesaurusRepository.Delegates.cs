namespace Cake.ThesaurusLibrary
{
    public partial class ThesaurusRepository
    {
        /// <summary>
        /// A thesaurus process starts: its status text and how many items it goes through (the type of ProcessStarted,
        /// as the main window names it).
        /// </summary>
        public delegate void ProcessStartedEventHandler(object sender, string status, int maxElements);

        /// <summary>
        /// A status text of the thesaurus' work (the type of SetStatus, as the main window names it).
        /// </summary>
        public delegate void SetStatusEventHandler(object sender, string status);
    }
}
