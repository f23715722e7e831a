namespace Cake.Engine
{
    /// <summary>
    /// An element under configuration management that differs between two sides of a comparison: the
    /// element as it stands and the element it is compared with.
    /// </summary>
    public class ModifiedCMElement
    {
        public ModifiedCMElement(CMElement Element, CMElement ComparedElement)
        {
            this.Element = Element;
            this.ComparedElement = ComparedElement;
        }

        public CMElement Element { get; private set; }

        public CMElement ComparedElement { get; private set; }
    }
}
