// The main window's WPF entry to the pattern metaproperties: 017's pattern metaproperties screen
// (PatternsMetaproperties, WinForms) hosted in WPF, its wizard requests passed on.
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.Metaproperties;

namespace Cake.DomainReuser.Domain.InferenceRules.Formalizations.Metaproperties
{
    public class PatternMetapropertiesWPF : UserControl
    {
        private readonly PatternsMetaproperties patternsMetaproperties = new PatternsMetaproperties();

        public event PatternsMetaproperties.ShowWizardForPatternEventHandler OnShowWizardForPatternNeeded
        {
            add { patternsMetaproperties.OnShowWizardForPatternNeeded += value; }
            remove { patternsMetaproperties.OnShowWizardForPatternNeeded -= value; }
        }

        public event PatternsMetaproperties.ShowWizardForPatternOnlyStepNEventHandler OnShowWizardForPatternOnlyStepN
        {
            add { patternsMetaproperties.OnShowWizardForPatternOnlyStepN += value; }
            remove { patternsMetaproperties.OnShowWizardForPatternOnlyStepN -= value; }
        }

        public PatternMetapropertiesWPF()
        {
            Content = new WindowsFormsHost { Child = patternsMetaproperties };
        }

        /// <summary>
        /// Lists the engine's pattern metaproperties (no pattern selected); false without an engine.
        /// </summary>
        public bool Init(DataStore dataStore)
        {
            return patternsMetaproperties.Init(dataStore, null);
        }

        /// <summary>
        /// Filters the listed metaproperties again, so that a reused screen shows the current data.
        /// </summary>
        public void LoadDatagrid()
        {
            patternsMetaproperties.RefreshAfterApplyFiltersInView();
        }
    }
}
