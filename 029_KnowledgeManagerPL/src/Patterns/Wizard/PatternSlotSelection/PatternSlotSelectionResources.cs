// The slot pickers' texts that 029 reads as PatternSlotSelectionResources: plain texts, {0}
// the name of the rules (Resources.InferenceRule) or the count.
namespace KnowledgeManager.PL.Patterns.Wizard.PatternSlotSelection
{
    internal static class PatternSlotSelectionResources
    {
        internal static string Window_TitleFormat
        {
            get { return "Select a slot of the {0}"; }
        }

        internal static string SlotGroupBox_HeaderFormat
        {
            get { return "Slots of the {0}"; }
        }

        internal static string SlotFilterGroupBox_HeaderFormat
        {
            get { return "Find slots of the {0}"; }
        }

        internal static string SlotsNumberLabel_TextFormat
        {
            get { return "Slots: {0}"; }
        }
    }
}
