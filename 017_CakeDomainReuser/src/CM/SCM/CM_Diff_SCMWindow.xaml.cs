/*
 * Window that hosts the SCM differences control and passes its Init arguments straight through to
 * it.
 */
using Cake.Engine;
using System.Windows;
using System.Windows.Controls;

namespace Cake.DomainReuser.CM.SCM
{
    public partial class CM_Diff_SCMWindow : Window
    {
        public CM_Diff_SCMWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reports true whatever the control's own Init returns.
        /// </summary>
        public bool Init(
            CAKEEngine cmEngine,
            CAKEEngine currentEngine,
            ChangesOnCMElements changesOnCakeElements, 
            string summaryTextMessage,
            bool baselineMode)
        {
            bool ok = false;

            this.DifferencesUserControl.Init(cmEngine, currentEngine, changesOnCakeElements, summaryTextMessage, baselineMode);

            ok = true;
            return ok;
        }
    }
}
