// Stand-in for Microsoft.Office.Core.CommandBarControls (Office, not served): the entries of a
// command bar, in the order the menu shows them.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public class CommandBarControls : IEnumerable
    {
        private readonly List<CommandBarControl> controls = new List<CommandBarControl>();

        internal CommandBarControls()
        {
        }

        public int Count
        {
            get { return controls.Count; }
        }

        /// <summary>
        /// Adds an entry at the 1-based position Before (missing: at the end).
        /// </summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            bool temporary = Temporary is bool value && value;
            CommandBarControl control = Type is MsoControlType type && type == MsoControlType.msoControlButton
                ? new CommandBarButton(temporary)
                : new CommandBarControl(temporary);
            int position = Before is int before && before >= 1 && before <= controls.Count ? before - 1 : controls.Count;
            controls.Insert(position, control);
            return control;
        }

        internal void Clear()
        {
            controls.Clear();
        }

        internal void AddBuiltIn(string caption)
        {
            controls.Add(new CommandBarControl(false) { Caption = caption });
        }

        public IEnumerator GetEnumerator()
        {
            return controls.GetEnumerator();
        }
    }
}
