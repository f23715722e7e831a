/*
 * Modal WPF window that wraps a block selector control and hands back the blocks checked in it.
 * Either Init overload gives the selector its data, moves keyboard focus into the content once the
 * window has loaded, and fills the view model's texts with the terms of the relevant requirement
 * management system. The OK and Cancel handlers set DialogResult, which ends ShowDialog, and
 * GetSelectedBlocks then reads the checked blocks from the selector.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using Quarinor.Face;
using Cake.Utilities;
using Cake.Engine;

using Quarinor.Bll;


namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Interaction logic for BlockSelectorWindow.xaml
    /// </summary>
    public partial class BlockSelectorWindow : Window
    {
        public BlockSelectorWindow()
        {
            InitializeComponent();
        }

        public void Init(QualityProjectItem qualityProject)
        {
            this.Loaded += (a,b) => this.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));
            this.BlockSelector.Init(qualityProject, true);
            // No system is taken from a quality project here, so the generic None wording is used.
            UpdateMessages(this.myModel, RequirementManagementSystem.None);
        }

        public void Init(QuarinorSessionData session)
        {
            this.Loaded += (a, b) => this.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));

            this.BlockSelector.Init(session, true);
            // With a null session the model keeps the unformatted texts its constructor set.
            if (session != null)
            {
                UpdateMessages(this.myModel, session.RequirementManagementSystem);
            }
        }

        /// <summary>
        /// Shared by both Init overloads. Each text is a resource format string filled with the
        /// system's singular or plural block wording, and the aggregated message also takes the
        /// aggregated and single-block terms.
        /// </summary>
        internal static void UpdateMessages(BlockSelectorWindow_Model myModel, RequirementManagementSystem rms = RequirementManagementSystem.None)
        {
            myModel.WindowTitle = string.Format(StringFormatter.GetInstance(), BlockSelectorWindowResources.Window_Title, RequirementManagementSystemResources.Block(rms));
            myModel.SearchBlockGroupBox_Header = string.Format(StringFormatter.GetInstance(), BlockSelectorWindowResources.SearchBlockGroupBox_Header, RequirementManagementSystemResources.Blocks(rms));
            myModel.AggregatedBlockSelectionMsg = string.Format(StringFormatter.GetInstance(), BlockSelectorWindowResources.AggregatedBlockSelectionMsg, RequirementManagementSystemResources.AggregatedBlocks(rms), RequirementManagementSystemResources.Blocks(rms), RequirementManagementSystemResources.SomeSimpleBlock(rms), RequirementManagementSystemResources.ASingleAggregatedBlock(rms));
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<BlockItem> GetSelectedBlocks()
        {
            return BlockSelector.GetCheckedBlocks();
        }

        private void BlockSelector_CancelButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // Setting DialogResult on a window opened with ShowDialog closes it and becomes the
            // value ShowDialog returns.
            this.DialogResult = false;
        }

        private void BlockSelector_OKButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
