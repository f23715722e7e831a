// Stand-in for Microsoft.Office.Core.CommandBar (Office, not served): a right-click menu with its
// built-in entries; Reset takes it back to them.
namespace Microsoft.Office.Core
{
    public class CommandBar
    {
        private readonly string[] builtIns;

        internal CommandBar(string name, params string[] builtIns)
        {
            Name = name;
            this.builtIns = builtIns;
            Reset();
        }

        public string Name { get; }

        public CommandBarControls Controls { get; } = new CommandBarControls();

        public void Reset()
        {
            Controls.Clear();
            foreach (string caption in builtIns)
            {
                Controls.AddBuiltIn(caption);
            }
        }
    }
}
