namespace Cake.ThesaurusLibrary
{
    public partial class ThesaurusRepository
    {
        /// <summary>
        /// A thesaurus process starts: its status text and how many items it goes through (the type of the
        /// ProcessStarted event).
        /// </summary>
        public delegate void ProcessStartedEventHandler(object sender, string status, int maxElements);

        /// <summary>
        /// A status text of the thesaurus' work (the type of the SetStatus event).
        /// </summary>
        public delegate void SetStatusEventHandler(object sender, string status);
    }
}
