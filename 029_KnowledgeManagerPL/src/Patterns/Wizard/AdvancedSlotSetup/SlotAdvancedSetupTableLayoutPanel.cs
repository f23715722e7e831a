using System.Windows.Forms;
using Cake.DomainReuser.BLL;

namespace KnowledgeManager.PL.Patterns.Wizard.AdvancedSlotSetup
{
    /// <summary>
    /// The panel that holds a slot's advanced setup control, with the setup it edits.
    /// </summary>
    public class SlotAdvancedSetupTableLayoutPanel : TableLayoutPanel
    {
        public SlotAdvancedSetup SlotConfiguration { get; set; }
    }
}
