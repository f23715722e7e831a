namespace Cake.ThesaurusLibrary
{
    /// <summary>
    /// A thesaurus process starts: its status text and how many items it goes through.
    /// </summary>
    public delegate void ProcessStartedEventHandler(object sender, string status, int maxElements);
}
