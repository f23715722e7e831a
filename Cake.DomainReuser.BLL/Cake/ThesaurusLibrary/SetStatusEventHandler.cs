namespace Cake.ThesaurusLibrary
{
    /// <summary>
    /// A thesaurus process reports its status text.
    /// </summary>
    public delegate void SetStatusEventHandler(object sender, string status);
}
