/*
 * Holds, for a binding view, the options of one slot's advanced setup and the commands the view
 * can run. Every property is a backing field with a setter that stores the value and then calls
 * the base class's OnPropertyChanged with the property's own name. There is no equality test, no
 * range check and no rule tying one property to another. The options fall into a relationship type
 * restriction, repetition settings, normalization rules and excluded terms, each list with its own
 * commands, and propagation settings with their relationship type. The commands are plain ICommand
 * slots that stay null until whoever builds the model assigns them.
 */
namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.AdvancedSlotSetupWpf
{
    using System.Collections.ObjectModel;
    using System.Windows.Input;

    using Cake.Engine;

    using Privara.Windows.MVVM.ViewModels;

    /// <summary>
    /// The slot advanced setup window's view model: the slot's options as the window shows them and the window's commands. Every set notifies (a refresh sets a list to itself).
    /// </summary>
    public class SlotAdvancedSetupOptionsWindow_Model : ViewModelBase
    {
        private bool isReadOnly;

        /// <summary>
        /// A value for the view to bind to. The model still accepts every set while it is true.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }

            set
            {
                this.isReadOnly = value;
                // The name string must match the property name exactly, or bound views miss the
                // change. This holds for every setter below.
                this.OnPropertyChanged("IsReadOnly");
            }
        }

        private bool isOppositeRestriction;

        /// <summary>
        /// Stored as given; no other member of the model reads it.
        /// </summary>
        public bool IsOppositeRestriction
        {
            get
            {
                return this.isOppositeRestriction;
            }

            set
            {
                this.isOppositeRestriction = value;
                this.OnPropertyChanged("IsOppositeRestriction");
            }
        }

        private bool isOptional;

        /// <summary>
        /// Independent of IsWildcard and IsRepetitiveGroup; setting one changes none of the others.
        /// </summary>
        public bool IsOptional
        {
            get
            {
                return this.isOptional;
            }

            set
            {
                this.isOptional = value;
                this.OnPropertyChanged("IsOptional");
            }
        }

        private bool isWildcard;

        public bool IsWildcard
        {
            get
            {
                return this.isWildcard;
            }

            set
            {
                this.isWildcard = value;
                this.OnPropertyChanged("IsWildcard");
            }
        }

        private bool isRepetitiveGroup;

        /// <summary>
        /// MaxRepetitions keeps its value while this is false, so code that reads the model must
        /// check both.
        /// </summary>
        public bool IsRepetitiveGroup
        {
            get
            {
                return this.isRepetitiveGroup;
            }

            set
            {
                this.isRepetitiveGroup = value;
                this.OnPropertyChanged("IsRepetitiveGroup");
            }
        }

        private int maxRepetitions;

        /// <summary>
        /// Any int is stored, including 0 or a negative number.
        /// </summary>
        public int MaxRepetitions
        {
            get
            {
                return this.maxRepetitions;
            }

            set
            {
                this.maxRepetitions = value;
                this.OnPropertyChanged("MaxRepetitions");
            }
        }

        private bool isRelationshipTypeRestriction;

        /// <summary>
        /// Stored apart from RelationshipTypeRestriction, so the flag can be true while the item is
        /// null. Code that reads the pair must check both.
        /// </summary>
        public bool IsRelationshipTypeRestriction
        {
            get
            {
                return this.isRelationshipTypeRestriction;
            }

            set
            {
                this.isRelationshipTypeRestriction = value;
                this.OnPropertyChanged("IsRelationshipTypeRestriction");
            }
        }

        private SemanticItem relationshipTypeRestriction;

        /// <summary>
        /// A SemanticItem reference. Null is stored and notified like any other value.
        /// </summary>
        public SemanticItem RelationshipTypeRestriction
        {
            get
            {
                return this.relationshipTypeRestriction;
            }

            set
            {
                this.relationshipTypeRestriction = value;
                this.OnPropertyChanged("RelationshipTypeRestriction");
            }
        }

        /// <summary>
        /// Null until assigned; the model never creates the collection itself.
        /// </summary>
        private ObservableCollection<Rule> normalizationRules;

        /// <summary>
        /// Only replacing the whole collection raises PropertyChanged here. Adding or removing
        /// rules inside it raises only the collection's own CollectionChanged, which a bound view
        /// picks up from the collection.
        /// </summary>
        public ObservableCollection<Rule> NormalizationRules
        {
            get
            {
                return this.normalizationRules;
            }

            set
            {
                this.normalizationRules = value;
                this.OnPropertyChanged("NormalizationRules");
            }
        }

        private bool propagateBySynonyms;

        /// <summary>
        /// The three propagation flags are independent booleans; setting one clears neither of the
        /// others.
        /// </summary>
        public bool PropagateBySynonyms
        {
            get
            {
                return this.propagateBySynonyms;
            }

            set
            {
                this.propagateBySynonyms = value;
                this.OnPropertyChanged("PropagateBySynonyms");
            }
        }

        private bool propagateByChildren;

        public bool PropagateByChildren
        {
            get
            {
                return this.propagateByChildren;
            }

            set
            {
                this.propagateByChildren = value;
                this.OnPropertyChanged("PropagateByChildren");
            }
        }

        private bool propagateByXbs;

        /// <summary>
        /// XbsRelationshipType and XbsPropagation_ExcludeHeadTerm keep their values whatever this
        /// flag holds.
        /// </summary>
        public bool PropagateByXbs
        {
            get
            {
                return this.propagateByXbs;
            }

            set
            {
                this.propagateByXbs = value;
                this.OnPropertyChanged("PropagateByXbs");
            }
        }

        private SemanticItem xbsRelationshipType;

        /// <summary>
        /// May be null, as with RelationshipTypeRestriction; the flag above does not require a
        /// value here.
        /// </summary>
        public SemanticItem XbsRelationshipType
        {
            get
            {
                return this.xbsRelationshipType;
            }

            set
            {
                this.xbsRelationshipType = value;
                this.OnPropertyChanged("XbsRelationshipType");
            }
        }

        private bool xbsPropagation_ExcludeHeadTerm;

        /// <summary>
        /// Kept separately from PropagateByXbs and notified on every set.
        /// </summary>
        public bool XbsPropagation_ExcludeHeadTerm
        {
            get
            {
                return this.xbsPropagation_ExcludeHeadTerm;
            }

            set
            {
                this.xbsPropagation_ExcludeHeadTerm = value;
                this.OnPropertyChanged("XbsPropagation_ExcludeHeadTerm");
            }
        }

        private bool canFormalizeAsOccurrence;

        /// <summary>
        /// Stored and notified like the other flags; no member of the model reads it.
        /// </summary>
        public bool CanFormalizeAsOccurrence
        {
            get
            {
                return this.canFormalizeAsOccurrence;
            }

            set
            {
                this.canFormalizeAsOccurrence = value;
                this.OnPropertyChanged("CanFormalizeAsOccurrence");
            }
        }

        /// <summary>
        /// Null until assigned, like the normalization rule collection.
        /// </summary>
        private ObservableCollection<Term> excludedTerms;

        /// <summary>
        /// Replacing the collection notifies, but changes to its items do not raise PropertyChanged
        /// here.
        /// </summary>
        public ObservableCollection<Term> ExcludedTerms
        {
            get
            {
                return this.excludedTerms;
            }

            set
            {
                this.excludedTerms = value;
                this.OnPropertyChanged("ExcludedTerms");
            }
        }

        /// <summary>
        /// Every command field starts null. A control bound to a null command runs nothing when
        /// used.
        /// </summary>
        private ICommand selectRelationshipTypeRestrictionCommand;

        /// <summary>
        /// Because command setters also notify, commands can be assigned after the view has bound
        /// to the model.
        /// </summary>
        public ICommand SelectRelationshipTypeRestrictionCommand
        {
            get
            {
                return this.selectRelationshipTypeRestrictionCommand;
            }

            set
            {
                this.selectRelationshipTypeRestrictionCommand = value;
                this.OnPropertyChanged("SelectRelationshipTypeRestrictionCommand");
            }
        }

        private ICommand cancelRelationshipTypeRestrictionCommand;

        /// <summary>
        /// Together with the command above, it forms the pair for RelationshipTypeRestriction. The
        /// model itself never clears the item or the flag.
        /// </summary>
        public ICommand CancelRelationshipTypeRestrictionCommand
        {
            get
            {
                return this.cancelRelationshipTypeRestrictionCommand;
            }

            set
            {
                this.cancelRelationshipTypeRestrictionCommand = value;
                this.OnPropertyChanged("CancelRelationshipTypeRestrictionCommand");
            }
        }

        private ICommand addNormalizationRuleCommand;

        /// <summary>
        /// One of two separate add commands for normalization rules, the other being
        /// AddNativeFormNormalizationRuleCommand. Each does only what its assigned code does.
        /// </summary>
        public ICommand AddNormalizationRuleCommand
        {
            get
            {
                return this.addNormalizationRuleCommand;
            }

            set
            {
                this.addNormalizationRuleCommand = value;
                this.OnPropertyChanged("AddNormalizationRuleCommand");
            }
        }

        private ICommand addNativeFormNormalizationRuleCommand;

        public ICommand AddNativeFormNormalizationRuleCommand
        {
            get
            {
                return this.addNativeFormNormalizationRuleCommand;
            }

            set
            {
                this.addNativeFormNormalizationRuleCommand = value;
                this.OnPropertyChanged("AddNativeFormNormalizationRuleCommand");
            }
        }

        private ICommand deleteNormalizationRuleCommand;

        /// <summary>
        /// Acts on NormalizationRules only through the code assigned to it; the model removes
        /// nothing by itself.
        /// </summary>
        public ICommand DeleteNormalizationRuleCommand
        {
            get
            {
                return this.deleteNormalizationRuleCommand;
            }

            set
            {
                this.deleteNormalizationRuleCommand = value;
                this.OnPropertyChanged("DeleteNormalizationRuleCommand");
            }
        }

        private ICommand normalizationRulesSearchCommand;

        /// <summary>
        /// The normalization list's search, select all, select none, invert, copy, export and
        /// refresh commands mirror a matching set for ExcludedTerms further down, one command each.
        /// </summary>
        public ICommand NormalizationRulesSearchCommand
        {
            get
            {
                return this.normalizationRulesSearchCommand;
            }

            set
            {
                this.normalizationRulesSearchCommand = value;
                this.OnPropertyChanged("NormalizationRulesSearchCommand");
            }
        }

        private ICommand normalizationRulesSelectAllCommand;

        public ICommand NormalizationRulesSelectAllCommand
        {
            get
            {
                return this.normalizationRulesSelectAllCommand;
            }

            set
            {
                this.normalizationRulesSelectAllCommand = value;
                this.OnPropertyChanged("NormalizationRulesSelectAllCommand");
            }
        }

        private ICommand normalizationRulesSelectNoneCommand;

        public ICommand NormalizationRulesSelectNoneCommand
        {
            get
            {
                return this.normalizationRulesSelectNoneCommand;
            }

            set
            {
                this.normalizationRulesSelectNoneCommand = value;
                this.OnPropertyChanged("NormalizationRulesSelectNoneCommand");
            }
        }

        private ICommand normalizationRulesInvertSelectionCommand;

        public ICommand NormalizationRulesInvertSelectionCommand
        {
            get
            {
                return this.normalizationRulesInvertSelectionCommand;
            }

            set
            {
                this.normalizationRulesInvertSelectionCommand = value;
                this.OnPropertyChanged("NormalizationRulesInvertSelectionCommand");
            }
        }

        private ICommand normalizationRulesCopyToClipboardCommand;

        public ICommand NormalizationRulesCopyToClipboardCommand
        {
            get
            {
                return this.normalizationRulesCopyToClipboardCommand;
            }

            set
            {
                this.normalizationRulesCopyToClipboardCommand = value;
                this.OnPropertyChanged("NormalizationRulesCopyToClipboardCommand");
            }
        }

        private ICommand normalizationRulesExportToExcelCommand;

        public ICommand NormalizationRulesExportToExcelCommand
        {
            get
            {
                return this.normalizationRulesExportToExcelCommand;
            }

            set
            {
                this.normalizationRulesExportToExcelCommand = value;
                this.OnPropertyChanged("NormalizationRulesExportToExcelCommand");
            }
        }

        private ICommand normalizationRulesRefreshCommand;

        /// <summary>
        /// Whatever it reloads reaches the view by replacing the collection or by changing its
        /// items, as described for NormalizationRules.
        /// </summary>
        public ICommand NormalizationRulesRefreshCommand
        {
            get
            {
                return this.normalizationRulesRefreshCommand;
            }

            set
            {
                this.normalizationRulesRefreshCommand = value;
                this.OnPropertyChanged("NormalizationRulesRefreshCommand");
            }
        }

        private ICommand selectXbsRelationshipTypeCommand;

        /// <summary>
        /// The Select and Cancel pair for XbsRelationshipType, matching the pair for
        /// RelationshipTypeRestriction.
        /// </summary>
        public ICommand SelectXbsRelationshipTypeCommand
        {
            get
            {
                return this.selectXbsRelationshipTypeCommand;
            }

            set
            {
                this.selectXbsRelationshipTypeCommand = value;
                this.OnPropertyChanged("SelectXbsRelationshipTypeCommand");
            }
        }

        private ICommand cancelXbsRelationshipTypeCommand;

        public ICommand CancelXbsRelationshipTypeCommand
        {
            get
            {
                return this.cancelXbsRelationshipTypeCommand;
            }

            set
            {
                this.cancelXbsRelationshipTypeCommand = value;
                this.OnPropertyChanged("CancelXbsRelationshipTypeCommand");
            }
        }

        private ICommand addExcludedTermCommand;

        /// <summary>
        /// Add and delete commands for ExcludedTerms; like the normalization rule commands, they
        /// change the list only through their assigned code.
        /// </summary>
        public ICommand AddExcludedTermCommand
        {
            get
            {
                return this.addExcludedTermCommand;
            }

            set
            {
                this.addExcludedTermCommand = value;
                this.OnPropertyChanged("AddExcludedTermCommand");
            }
        }

        private ICommand deleteExcludedTermCommand;

        public ICommand DeleteExcludedTermCommand
        {
            get
            {
                return this.deleteExcludedTermCommand;
            }

            set
            {
                this.deleteExcludedTermCommand = value;
                this.OnPropertyChanged("DeleteExcludedTermCommand");
            }
        }

        private ICommand excludedTermsSearchCommand;

        /// <summary>
        /// Start of the excluded terms set of search, selection, copy, export and refresh commands,
        /// which mirrors the normalization rule set.
        /// </summary>
        public ICommand ExcludedTermsSearchCommand
        {
            get
            {
                return this.excludedTermsSearchCommand;
            }

            set
            {
                this.excludedTermsSearchCommand = value;
                this.OnPropertyChanged("ExcludedTermsSearchCommand");
            }
        }

        private ICommand excludedTermsSelectAllCommand;

        public ICommand ExcludedTermsSelectAllCommand
        {
            get
            {
                return this.excludedTermsSelectAllCommand;
            }

            set
            {
                this.excludedTermsSelectAllCommand = value;
                this.OnPropertyChanged("ExcludedTermsSelectAllCommand");
            }
        }

        private ICommand excludedTermsSelectNoneCommand;

        public ICommand ExcludedTermsSelectNoneCommand
        {
            get
            {
                return this.excludedTermsSelectNoneCommand;
            }

            set
            {
                this.excludedTermsSelectNoneCommand = value;
                this.OnPropertyChanged("ExcludedTermsSelectNoneCommand");
            }
        }

        private ICommand excludedTermsInvertSelectionCommand;

        public ICommand ExcludedTermsInvertSelectionCommand
        {
            get
            {
                return this.excludedTermsInvertSelectionCommand;
            }

            set
            {
                this.excludedTermsInvertSelectionCommand = value;
                this.OnPropertyChanged("ExcludedTermsInvertSelectionCommand");
            }
        }

        private ICommand excludedTermsCopyToClipboardCommand;

        public ICommand ExcludedTermsCopyToClipboardCommand
        {
            get
            {
                return this.excludedTermsCopyToClipboardCommand;
            }

            set
            {
                this.excludedTermsCopyToClipboardCommand = value;
                this.OnPropertyChanged("ExcludedTermsCopyToClipboardCommand");
            }
        }

        private ICommand excludedTermsExportToExcelCommand;

        public ICommand ExcludedTermsExportToExcelCommand
        {
            get
            {
                return this.excludedTermsExportToExcelCommand;
            }

            set
            {
                this.excludedTermsExportToExcelCommand = value;
                this.OnPropertyChanged("ExcludedTermsExportToExcelCommand");
            }
        }

        private ICommand excludedTermsRefreshCommand;

        public ICommand ExcludedTermsRefreshCommand
        {
            get
            {
                return this.excludedTermsRefreshCommand;
            }

            set
            {
                this.excludedTermsRefreshCommand = value;
                this.OnPropertyChanged("ExcludedTermsRefreshCommand");
            }
        }

        private ICommand textGenerationCommand;

        /// <summary>
        /// Belongs to neither list; it stands alone among the commands.
        /// </summary>
        public ICommand TextGenerationCommand
        {
            get
            {
                return this.textGenerationCommand;
            }

            set
            {
                this.textGenerationCommand = value;
                this.OnPropertyChanged("TextGenerationCommand");
            }
        }

        private ICommand acceptCommand;

        /// <summary>
        /// The model keeps no saved copy of the options. Any restoring of earlier values on cancel
        /// must come from the code assigned to CancelCommand.
        /// </summary>
        public ICommand AcceptCommand
        {
            get
            {
                return this.acceptCommand;
            }

            set
            {
                this.acceptCommand = value;
                this.OnPropertyChanged("AcceptCommand");
            }
        }

        private ICommand cancelCommand;

        public ICommand CancelCommand
        {
            get
            {
                return this.cancelCommand;
            }

            set
            {
                this.cancelCommand = value;
                this.OnPropertyChanged("CancelCommand");
            }
        }
    }
}
