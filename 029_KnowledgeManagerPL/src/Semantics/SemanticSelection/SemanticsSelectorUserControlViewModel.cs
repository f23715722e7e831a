/*
 * Keeps the state behind the semantic selector control: the kind of semantic being picked, the
 * collection of picked items, a read-only flag, and the add, remove and reevaluate commands.
 * Setting SemanticsKind also picks the matching localized texts for the add and remove buttons,
 * the select label and the summary format, so the kind must be set before those texts are read.
 * The control creates AddCommand and RemoveSelectedCommand. The view model itself creates only
 * ReevaluateCommands, which refreshes the enabled state of the other two.
 */
using System.Collections.ObjectModel;
using Cake.Engine.Enums;
using Cake.Engine;

using Privara.Windows.MVVM.ViewModels;
using Privara.Windows.MVVM.Commands;

namespace KnowledgeManager.PL.Semantics.SemanticSelection
{
    public class SemanticsSelectorUserControlViewModel : ViewModelBase
    {
        private SemanticType _SemanticsKind;
        private const string SemanticsKindPropertyName = "SemanticsKind";
        public SemanticType SemanticsKind
        {
            get
            {
                return this._SemanticsKind;
            }

            set
            {
                // The backing fields are written directly, so the text setters' own notifications
                // don't fire one by one; the four notifications are raised together once all the
                // texts match the new kind.
                this._SemanticsKind = value;
                this.OnPropertyChanged(SemanticsKindPropertyName);

                // Cluster and RelationshipType have their own texts, and every other kind falls
                // back to the default set: any kind not named here gets AddDefaultButton and
                // SemanticsSummary.
                if (this._SemanticsKind == SemanticType.Cluster)
                {
                    this._AddString = SemanticsSelectorUserControlResources.AddClusterButton;
                    this._RemoveString = SemanticsSelectorUserControlResources.RemoveSelectedClustersButton;
                    this._DisplayFormat = SemanticsSelectorUserControlResources.ClustersSummary;
                    this._SelectString = SemanticsSelectorUserControlResources.SelectClusters;
                }
                else if (this._SemanticsKind == SemanticType.RelationshipType)
                {
                    this._AddString = SemanticsSelectorUserControlResources.AddRelationshipTypeButton;
                    this._RemoveString = SemanticsSelectorUserControlResources.RemoveSelectedRelationshipTypesButton;
                    this._DisplayFormat = SemanticsSelectorUserControlResources.RelationshipTypesSummary;
                    this._SelectString = SemanticsSelectorUserControlResources.SelectRelationshipTypes;
                }
                else
				{
                    this._AddString = SemanticsSelectorUserControlResources.AddDefaultButton;
                    this._RemoveString = SemanticsSelectorUserControlResources.RemoveSelectedDefaultButton;
                    this._DisplayFormat = SemanticsSelectorUserControlResources.SemanticsSummary;
                    this._SelectString = SemanticsSelectorUserControlResources.SelectSemantics;
                }

                this.OnPropertyChanged(AddStringPropertyName);
                this.OnPropertyChanged(RemoveStringPropertyName);
                this.OnPropertyChanged(DisplayFormatPropertyName);
                this.OnPropertyChanged(SelectStringPropertyName);
            }
        }

        private ObservableCollection<SemanticItem> _Semantics = null;
        private const string SemanticsPropertyName = "Semantics";
        /// <summary>
        /// Notifies only when the whole collection is replaced; adds and removes on the same
        /// instance are reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<SemanticItem> Semantics
        {
            get
            {
                return this._Semantics;
            }

            set
            {
                this._Semantics = value;
                this.OnPropertyChanged(SemanticsPropertyName);
            }
        }

        private string _DisplayFormat;
        private const string DisplayFormatPropertyName = "DisplayFormat";
        /// <summary>
        /// Read-only from outside, because the SemanticsKind setter is the only place that assigns
        /// the value.
        /// </summary>
        public string DisplayFormat
        {
            get
            {
                return this._DisplayFormat;
            }
        }

        private string _AddString;
        private const string AddStringPropertyName = "AddString";
        /// <summary>
        /// A value set here stays only until SemanticsKind is set again, which overwrites it with
        /// the text for that kind.
        /// </summary>
        public string AddString
        {
            get
            {
                return this._AddString;
            }

            set
            {
                this._AddString = value;
                this.OnPropertyChanged(AddStringPropertyName);
            }
        }

        private string _SelectString;
        private const string SelectStringPropertyName = "SelectString";
        /// <summary>
        /// Like DisplayFormat, this is assigned only through SemanticsKind.
        /// </summary>
        public string SelectString
        {
            get
            {
                return this._SelectString;
            }
        }

        private bool _IsReadOnly = false;
        private const string IsReadOnlyPropertyName = "IsReadOnly";
        /// <summary>
        /// The value is only stored and notified here, with no other effect inside this class.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return this._IsReadOnly;
            }

            set
            {
                this._IsReadOnly = value;
                this.OnPropertyChanged(IsReadOnlyPropertyName);
            }
        }

        private string _RemoveString;
        private const string RemoveStringPropertyName = "RemoveString";
        public string RemoveString
        {
            get
            {
                return this._RemoveString;
            }

            set
            {
                this._RemoveString = value;
                this.OnPropertyChanged(RemoveStringPropertyName);
            }
        }

        private CommandBase _AddCommand;
        private const string AddCommandPropertyName = "AddCommand";
        /// <summary>
        /// Typed as CommandBase so RaiseCanExecuteChanged can be called on it. The control assigns
        /// it during Init, so it is null until then.
        /// </summary>
        public CommandBase AddCommand
        {
            get
            {
                return this._AddCommand;
            }

            set
            {
                this._AddCommand = value;
                this.OnPropertyChanged(AddCommandPropertyName);
            }
        }

        private CommandBase _RemoveSelectedCommand;
        private const string RemoveSelectedCommandPropertyName = "RemoveSelectedCommand";
        public CommandBase RemoveSelectedCommand
        {
            get
            {
                return this._RemoveSelectedCommand;
            }

            set
            {
                this._RemoveSelectedCommand = value;
                this.OnPropertyChanged(RemoveSelectedCommandPropertyName);
            }
        }

        private CommandBase _ReevaluateCommands;
        private const string ReevaluateCommandsPropertyName = "ReevaluateCommands";
        public CommandBase ReevaluateCommands
        {
            get
            {
                return this._ReevaluateCommands;
            }
        }

        /// <summary>
        /// ReevaluateCommands is built here because it has no setter and doesn't depend on the
        /// control's Init.
        /// </summary>
        public SemanticsSelectorUserControlViewModel()
        {
            this._ReevaluateCommands = new DelegateCommand<object>(
                (param) =>
                {
                    this.DoReevaluateCommands();
                });

            this.OnPropertyChanged(ReevaluateCommandsPropertyName);
        }

        internal void DoReevaluateCommands()
        {
            // The null-conditional calls let this run before the control has assigned the
            // commands, and they do nothing for any command still missing.
            this.AddCommand?.RaiseCanExecuteChanged();
            this.RemoveSelectedCommand?.RaiseCanExecuteChanged();
        }
    }
}
