namespace Cake.Engine
{
    public partial class CAKEElement
    {
        /// <summary>
        /// The element is ticked in a grid's or tree's check-box column; null for the third state of a tree's
        /// check box (some of the element's children ticked).
        /// </summary>
        public bool? SelectedCakeElement { get; set; }

        /// <summary>
        /// The knowledge library the element was loaded from; null for the repository's own elements.
        /// </summary>
        public Library MyLibrary { get; set; }

        public bool ComesFromLibrary
        {
            get { return MyLibrary != null; }
        }

        /// <summary>
        /// An element loaded from a library is shown as a black box: its inside is not opened.
        /// </summary>
        public bool CanViewWhiteBoxDependingOnLibrary
        {
            get { return !ComesFromLibrary; }
        }

        /// <summary>
        /// An element loaded from a library is read-only.
        /// </summary>
        public bool CanEditElementDependingOnLibrary
        {
            get { return !ComesFromLibrary; }
        }

        /// <summary>
        /// Whether the element may be changed: not when it was loaded from a library.
        /// </summary>
        public bool CanChangeElement_TakingIntoAccountLibrary()
        {
            return CanEditElementDependingOnLibrary;
        }
    }
}
