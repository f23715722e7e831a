// Stand-in for Microsoft.Office.Core.CommandBars (Office, not served): the application's command
// bars by name ("Cell" in Excel, "Text" in Word are the right-click menus).
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public class CommandBars
    {
        private readonly Dictionary<string, CommandBar> bars = new Dictionary<string, CommandBar>();

        internal CommandBars(params CommandBar[] bars)
        {
            foreach (CommandBar bar in bars)
            {
                this.bars.Add(bar.Name, bar);
            }
        }

        public CommandBar this[object Index]
        {
            get { return bars[(string)Index]; }
        }
    }
}
