using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Thesaurus;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.ThesaurusSelection
{
    /// <summary>
    /// The thesaurus selector window: a thesaurus tree of one relationship type (ThesaurusSelectorUserControl) with
    /// Accept and Cancel. Opened on a data store it shows the thesaurus of that type to browse; opened on an engine with
    /// a selector mode it hands back the checked terms and KEs (<see cref="SelectedTerms"/>, <see cref="SelectedKEs"/>,
    /// <see cref="IndividualSelectedKes"/>) when accepted (the results view has no Accept).
    /// </summary>
    public class ThesaurusSelectorWindow : Window
    {
        /// <summary>
        /// The main window's integrity refresh, for a change made from the window (browsing changes nothing).
        /// </summary>
        public EventHandler needRefreshIntegrity;

        private readonly ThesaurusSelectorUserControl selectorUserControl;
        private readonly Button acceptButton;

        public HashSet<Term> SelectedTerms { get; private set; }

        public HashSet<KE> SelectedKEs { get; private set; }

        public HashSet<KE> IndividualSelectedKes { get; private set; }

        public ThesaurusSelectorWindow()
        {
            Width = 900;
            Height = 650;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Title = Program.AssemblyTitle;

            selectorUserControl = new ThesaurusSelectorUserControl();
            acceptButton = new Button { Content = "Accept", Width = 100, Margin = new Thickness(5), IsDefault = true };
            var cancelButton = new Button { Content = "Cancel", Width = 100, Margin = new Thickness(5), IsCancel = true };
            acceptButton.Click += AcceptButton_Click;

            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(acceptButton);
            buttons.Children.Add(cancelButton);
            var layout = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            layout.Children.Add(buttons);
            layout.Children.Add(selectorUserControl);
            Content = layout;

            Closed += (sender, e) => selectorUserControl.Dispose();
        }

        /// <summary>
        /// Opens the thesaurus of <paramref name="thesaurusSemantic"/> to browse (no choice to hand back).
        /// </summary>
        public bool Init(DataStore dataStore, SemanticItem thesaurusSemantic)
        {
            acceptButton.Visibility = Visibility.Collapsed;
            return selectorUserControl.Init(dataStore, thesaurusSemantic, null, EnumThesaurusSelector.Thesaurus, null, null, null,
                null, null, true, null, false, true);
        }

        public bool Init(SessionEngine engine, SemanticItem thesaurusSemantic, EnumThesaurusSelector enumTS,
            Dictionary<Term, string> customTerms, Dictionary<Term, string> customWords, Dictionary<Term, string> customWeights,
            HashSet<KE> selectedKEs, HashSet<Term> selectedTerms, HashSet<KE> individualSelectedKes,
            bool threeState, bool isTermSelection, bool showLeftTree)
        {
            return Init(engine, thesaurusSemantic, enumTS, customTerms, customWords, customWeights, selectedKEs, selectedTerms,
                individualSelectedKes, threeState, isTermSelection, null, showLeftTree);
        }

        /// <summary>
        /// Opens the tree of <paramref name="thesaurusSemantic"/> on <paramref name="engine"/> in the
        /// <paramref name="enumTS"/> selector mode, with the given terms and KEs checked.
        /// </summary>
        public bool Init(SessionEngine engine, SemanticItem thesaurusSemantic, EnumThesaurusSelector enumTS,
            Dictionary<Term, string> customTerms, Dictionary<Term, string> customWords, Dictionary<Term, string> customWeights,
            HashSet<KE> selectedKEs, HashSet<Term> selectedTerms, HashSet<KE> individualSelectedKes,
            bool threeState, bool isTermSelection, System.Drawing.Icon icon, bool showLeftTree)
        {
            if (icon != null)
            {
                Icon = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }

            acceptButton.Visibility = enumTS == EnumThesaurusSelector.ViewResults ? Visibility.Collapsed : Visibility.Visible;
            var dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            return selectorUserControl.Init(dataStore, thesaurusSemantic, null, enumTS, customTerms, customWords, customWeights,
                selectedKEs, selectedTerms, showLeftTree, individualSelectedKes, threeState, isTermSelection);
        }

        private void AcceptButton_Click(object sender, RoutedEventArgs e)
        {
            var kes = new HashSet<KE>();
            var individualKes = new HashSet<KE>();
            SelectedTerms = selectorUserControl.GetSelectedTerms(ref kes, ref individualKes);
            SelectedKEs = kes;
            IndividualSelectedKes = individualKes;
            DialogResult = true;
        }
    }
}
