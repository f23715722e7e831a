namespace Cake.Engine
{
    public partial class CAKEElement
    {
        /// <summary>
        /// The tooltip of the element's check box in a selector tree (why it is marked); null for none.
        /// </summary>
        public string TooltipCheckBox { get; set; }

        /// <summary>
        /// The brush the element's check box is painted with in a selector tree (a WPF Brush; the engine has no
        /// WPF, so it is held as an object); null for the default.
        /// </summary>
        public object BackgroundCheckBox { get; set; }
    }
}
