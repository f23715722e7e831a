// Stand-in for Microsoft.Office.Core.CommandBarControl (Office, not served): an entry of a
// command bar (a right-click menu).
namespace Microsoft.Office.Core
{
    public class CommandBarControl
    {
        internal CommandBarControl(bool temporary)
        {
            Temporary = temporary;
        }

        public string Caption { get; set; }

        public string Tag { get; set; }

        public bool BeginGroup { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>
        /// A temporary entry goes when the application closes; the host only reports it.
        /// </summary>
        internal bool Temporary { get; }
    }
}
