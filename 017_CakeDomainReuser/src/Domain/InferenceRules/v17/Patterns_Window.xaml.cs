// The rules screen in a window of its own, which the main window opens: the screen's wizard requests passed on,
// Init as the screen's.
using System.Collections.Generic;
using System.Windows;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.Domain.InferenceRules.v17
{
    public partial class Patterns_Window : Window
    {
        /// <summary>
        /// Adding or removing a handler here goes straight to the hosted rules screen's event, so
        /// the window keeps no handler list of its own and the screen's grid calls the main
        /// window's handler directly.
        /// </summary>
        public event Patterns_WpfUserControl.ShowWizardForPatternEventHandler OnShowWizardForPatternNeeded
        {
            add { PatternsUserControl.OnShowWizardForPatternNeeded += value; }
            remove { PatternsUserControl.OnShowWizardForPatternNeeded -= value; }
        }

        /// <summary>
        /// Forwards subscriptions to the hosted screen in the same way, for the wizard request that
        /// opens a single step.
        /// </summary>
        public event Patterns_WpfUserControl.ShowWizardForPatternOnlyStepNEventHandler OnShowWizardForPatternOnlyStepN
        {
            add { PatternsUserControl.OnShowWizardForPatternOnlyStepN += value; }
            remove { PatternsUserControl.OnShowWizardForPatternOnlyStepN -= value; }
        }

        public Patterns_Window()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the hosted screen's own result, so false here means that screen had no data
        /// store or engine, or its grid could not start.
        /// </summary>
        public bool Init(DataStore dataStore, Window fluentMenuControl, Pattern selectedPattern, bool listingComplexPatterns, bool onlyWizard,
            bool onlyRelationshipFormalizationsAndOtherInfo, bool onlyMetapropertiesFormalizationsAndOtherInfo, bool selector, HashSet<Pattern> selectedPatterns)
        {
            return PatternsUserControl.Init(ref dataStore, fluentMenuControl, selectedPattern, listingComplexPatterns, onlyWizard,
                onlyRelationshipFormalizationsAndOtherInfo, onlyMetapropertiesFormalizationsAndOtherInfo, selector, selectedPatterns);
        }
    }
}
