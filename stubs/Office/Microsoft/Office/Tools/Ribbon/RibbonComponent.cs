// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonComponent (VSTO, not served): the name, label and tag every ribbon part has.
namespace Microsoft.Office.Tools.Ribbon
{
    public abstract class RibbonComponent
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public object Tag { get; set; }

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }
}
