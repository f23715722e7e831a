using System;
using System.Windows.Forms;

//** Wpf

//** Cake Solution
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.PatternGroups;
using KnowledgeManager.PL.Terminology;
using KnowledgeManager.PL.Semantics;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.Patterns;
using KnowledgeManager.PL.Patterns.PatternsSelector;
using KnowledgeManager.PL.TermTags.TermTagSelection;

namespace Cake.DomainReuser.Domain.InferenceRules.v17
{
    /// <summary>
    /// View model behind the pattern search-filter panel. It only holds state; the search itself is
    /// left to whoever handles the view's SearchClick event. Every setter raises change
    /// notification unconditionally, even when the value does not change, and none of them
    /// validates its input.
    /// </summary>
    public class FilterPatternsViewModel : ViewModelBase
    {
        #region Class Attributes



        #region Atributos propios del ViewModel
        /// <summary>
        /// Holds the value for the Pattern_Group that we want to filter with
        /// </summary>
        private Pattern_Group _patternGroup = null;

        /// <summary>
        /// Holds the value for the value if the restriction is enabled
        /// </summary>
        private bool _textRestrictionIsEnabled = false;

        /// <summary>
        /// Holds the value for the Text that we want to filter with
        /// </summary>
        private String _textRestriction = null;

        /// <summary>
        /// Holds the value for the value if the restriction is enabled
        /// </summary>
        private bool _termRestrictionIsEnabled = false;

        /// <summary>
        /// Holds the value for the Term that we want to filter with
        /// </summary>
        private Term _termRestriction = null;

        /// <summary>
        /// Holds the value for the value if the restriction is enabled
        /// </summary>
        private bool _termTagRestrictionIsEnabled = false;

        /// <summary>
        /// Holds the value for the Term_Tag that we want to filter with
        /// </summary>
        private Term_Tag _termTagRestriction = null;

        /// <summary>
        /// Holds the value for the value if the restriction is enabled
        /// </summary>
        private bool _clusterRestrictionIsEnabled = false;


        /// <summary>
        /// Holds the value for the Cluster that we want to filter with
        /// </summary>
        private SemanticItem _clusterRestriction = null;

        /// <summary>
        /// Holds the value for the value if the restriction is enabled
        /// </summary>
        private bool _patternRestrictionIsEnabled = false;


        /// <summary>
        /// Holds the value for the Pattern that we want to filter with
        /// </summary>
        private Pattern _patternRestriction = null;

        /// <summary>
        /// Holds the value for restricting by only the cluster and the term tag even if they are not enabled
        /// </summary>
        private bool _onlyClusterAndTermTagRestrictions = false;

        /// <summary>
        /// Holds the value for the Pattern name that we want to filter with
        /// </summary>
        private string _filterName = null;


        /// <summary>
        /// Holds the value for the pattern example text that we want to filter with
        /// </summary>
        private string _filterPatternExample = null;

        /// <summary>
        /// Holds the value if the checkbox for the equals to filter is checked
        /// </summary>
        private Boolean _equalsToFilterIsEnabled = false;

        /// <summary>
        /// Holds the value for the value the total has to be equals to
        /// </summary>
        private decimal _equalsToFilter = 0;

        /// <summary>
        /// Holds the value if the checkbox for the GreaterThan Filter
        /// </summary>
        private Boolean _greaterThanFilterIsEnabled = false;

        /// <summary>
        /// Holds the value for the value the total is going to be filtered 
        /// </summary>
        private decimal _greaterThanFilter = 0;

        /// <summary>
        /// Holds the value if the checkbox for the LowerThan Filter
        /// </summary>
        private Boolean _lowerThanFilterIsEnabled = false;

        /// <summary>
        /// Holds the value for the value the total is going to be filtered 
        /// </summary>
        private decimal _lowerThanFilter = 0;

        //Yellow Booleans
        /// <summary>
        /// Holds the value for the value of the checkbox Indexable
        /// </summary>
        private Boolean? _indexable = null;

        /// <summary>
        /// Holds the value for the value of the checkbox Enabled
        /// </summary>
        private Boolean? _enabled = null;

        /// <summary>
        /// Holds the value for the value of the checkbox of flag
        /// </summary>
        private Boolean? _flag = null;

        /// <summary>
        /// Holds the value for the value of the checkbox revised
        /// </summary>
        private Boolean? _revised = null;

        /// <summary>
        /// Holds the value for the value of the checkbox Used as subpattern
        /// </summary>
        private Boolean? _usedAsSubpattern = null;


        //RedBooleans
        /// <summary>
        /// Holds the value for the value of the checkbox Has Rshps
        /// </summary>
        private Boolean? _hasRshps = null;

        /// <summary>
        /// Holds the value for the value of the checkbox Has Examples
        /// </summary>
        private Boolean? _hasExamples = null;

        /// <summary>
        /// Holds the value for the value of the checkbox If have a summary
        /// </summary>
        private Boolean? _summary = null;

        /// <summary>
        /// Holds the value for the value if the screen is showing complex patterns
        /// </summary>
        private Boolean _showingComplexPatterns = false;

        #endregion Atributos propios del ViewModel

        #endregion Class Attributes

        #region public
        /// <summary>
        /// Bound with UpdateSourceTrigger=PropertyChanged, so this setter runs on every keystroke.
        /// </summary>
        public string FilterName
        {
            get
            {
                return _filterName;
            }

            set
            {
                _filterName = value;

                OnPropertyChanged(FilterNamePropertyName);
            }
        }

        public string FilterPatternExample
        {
            get
            {
                return _filterPatternExample;
            }

            set
            {
                _filterPatternExample = value;

                OnPropertyChanged(FilterPatternExamplePropertyName);
            }
        }

        public bool EqualsToFilterIsEnabled
        {
            get
            {
                return _equalsToFilterIsEnabled;
            }
            set
            {
                _equalsToFilterIsEnabled = value;

                OnPropertyChanged(EqualsToFilterIsEnabledPropertyName);
            }
        }

        /// <summary>
        /// Only meaningful while EqualsToFilterIsEnabled is true.
        /// </summary>
        public decimal EqualsToFilter
        {
            get
            {
                return _equalsToFilter;
            }
            set
            {
                _equalsToFilter = value;

                OnPropertyChanged(EqualsToFilterPropertyName);
            }
        }

        public bool GreaterThanFilterIsEnabled
        {
            get
            {
                return _greaterThanFilterIsEnabled;
            }
            set
            {
                _greaterThanFilterIsEnabled = value;

                OnPropertyChanged(GreaterThanFilterIsEnabledPropertyName);
            }
        }

        public decimal GreaterThanFilter
        {
            get
            {
                return _greaterThanFilter;
            }
            set
            {
                _greaterThanFilter = value;

                OnPropertyChanged(GreaterThanFilterPropertyName);
            }
        }

        public bool LowerThanFilterIsEnabled
        {
            get
            {
                return _lowerThanFilterIsEnabled;
            }
            set
            {
                _lowerThanFilterIsEnabled = value;

                OnPropertyChanged(LowerThanFilterIsEnabledPropertyName);
            }
        }

        public decimal LowerThanFilter
        {
            get
            {
                return _lowerThanFilter;
            }
            set
            {
                _lowerThanFilter = value;

                OnPropertyChanged(LowerThanFilterPropertyName);
            }
        }

        /// <summary>
        /// Set from the first item the group picker returns, or null when the picker confirms with
        /// nothing selected.
        /// </summary>
        public Pattern_Group PatternGroup
        {
            get
            {
                return _patternGroup;
            }

            set
            {
                _patternGroup = value;

                OnPropertyChanged(PatternGroupPropertyName);
            }
        }

        public bool TextRestrictionIsEnabled
        {
            get
            {
                return _textRestrictionIsEnabled;
            }

            set
            {
                _textRestrictionIsEnabled = value;

                OnPropertyChanged(TextRestrictionIsEnabledPropertyName);
            }
        }

        public string TextRestriction
        {
            get
            {
                return _textRestriction;
            }

            set
            {
                _textRestriction = value;

                OnPropertyChanged(TextRestrictionPropertyName);
            }
        }

        public bool TermRestrictionIsEnabled
        {
            get
            {
                return _termRestrictionIsEnabled;
            }

            set
            {
                _termRestrictionIsEnabled = value;

                OnPropertyChanged(TermRestrictionIsEnabledPropertyName);
            }
        }

        public Term TermRestriction
        {
            get
            {
                return _termRestriction;
            }

            set
            {
                _termRestriction = value;

                OnPropertyChanged(TermRestrictionPropertyName);
            }
        }

        public bool TermTagRestrictionIsEnabled
        {
            get
            {
                return _termTagRestrictionIsEnabled;
            }

            set
            {
                _termTagRestrictionIsEnabled = value;

                OnPropertyChanged(TermTagRestrictionIsEnabledPropertyName);
            }
        }

        public Term_Tag TermTagRestriction
        {
            get
            {
                return _termTagRestriction;
            }

            set
            {
                _termTagRestriction = value;

                OnPropertyChanged(TermTagRestrictionPropertyName);
            }
        }

        public bool ClusterRestrictionIsEnabled
        {
            get
            {
                return _clusterRestrictionIsEnabled;
            }

            set
            {
                _clusterRestrictionIsEnabled = value;

                OnPropertyChanged(ClusterRestrictionIsEnabledPropertyName);
            }
        }

        public SemanticItem ClusterRestriction
        {
            get
            {
                return _clusterRestriction;
            }

            set
            {
                _clusterRestriction = value;

                OnPropertyChanged(ClusterRestrictionPropertyName);
            }
        }

        public bool PatternRestrictionIsEnabled
        {
            get
            {
                return _patternRestrictionIsEnabled;
            }

            set
            {
                _patternRestrictionIsEnabled = value;

                OnPropertyChanged(PatternRestrictionIsEnabledPropertyName);
            }
        }

        public Pattern PatternRestriction
        {
            get
            {
                return _patternRestriction;
            }

            set
            {
                _patternRestriction = value;

                OnPropertyChanged(PatternRestrictionPropertyName);
            }
        }

        /// <summary>
        /// Bound to a plain two-state checkbox, so unlike the flags below it is never null.
        /// </summary>
        public bool OnlyClusterAndTermTagRestrictions
        {
            get
            {
                return _onlyClusterAndTermTagRestrictions;
            }
            set
            {
                _onlyClusterAndTermTagRestrictions = value;

                OnPropertyChanged(OnlyClusterAndTermTagRestrictionsPropertyName);
            }
        }

        /// <summary>
        /// Backed by the field _enabled. The property is named PatternEnabled so its notification
        /// name differs from the restriction IsEnabled properties.
        /// </summary>
        public Boolean? PatternEnabled 
        {
            get
            {
                return _enabled;
            }

            set
            {
                _enabled = value;

                OnPropertyChanged(PatternEnabledPropertyName);
            }
        }

        public Boolean? Indexable
        {
            get
            {
                return _indexable;
            }

            set
            {
                _indexable = value;

                OnPropertyChanged(IndexablePropertyName);
            }
        }

        public Boolean? Flag
        {
            get
            {
                return _flag;
            }

            set
            {
                _flag = value;

                OnPropertyChanged(FlagPropertyName);
            }
        }

        public Boolean? Revised
        {
            get
            {
                return _revised;
            }

            set
            {
                _revised = value;

                OnPropertyChanged(RevisedPropertyName);
            }
        }

        public Boolean? UsedAsSubpattern
        {
            get
            {
                return _usedAsSubpattern;
            }

            set
            {
                _usedAsSubpattern = value;

                OnPropertyChanged(UsedAsSubpatternPropertyName);
            }
        }

        /// <summary>
        /// The property is spelled HasRSHPs and its notification constant matches that spelling,
        /// not the field name _hasRshps.
        /// </summary>
        public Boolean? HasRSHPs
        {
            get
            {
                return _hasRshps;
            }

            set
            {
                _hasRshps = value;

                OnPropertyChanged(HasRshpsPropertyName);
            }
        }

        public Boolean? HasExamples
        {
            get
            {
                return _hasExamples;
            }

            set
            {
                _hasExamples = value;

                OnPropertyChanged(HasExamplesPropertyName);
            }
        }

        public Boolean? Summary
        {
            get
            {
                return _summary;
            }

            set
            {
                _summary = value;

                OnPropertyChanged(SummaryPropertyName);
            }
        }

        /// <summary>
        /// Set once by the view's Init from its showingComplexPatterns argument; nothing shown
        /// changes it afterwards.
        /// </summary>
        public bool ShowingComplexPatterns
        {
            get
            {
                return _showingComplexPatterns;
            }
            set
            {
                _showingComplexPatterns = value;

                OnPropertyChanged(ShowingComplexPatternsPropertyName);
            }
        }
        #endregion public

        #region Commands
        /// <summary>
        /// The commands are not created here. FilterPatternsWpf.Init assigns them, so they stay
        /// null, and the bound buttons do nothing, until Init has run.
        /// </summary>
        public CommandBase SelectPatternGroupCommand { get; set; }

        public CommandBase DeletePatternGroupCommand { get; set; }

        public CommandBase SelectTermCommand { get; set; }

        public CommandBase DeleteTermCommand { get; set; }

        public CommandBase SelectClusterCommand { get; set; }

        public CommandBase DeleteClusterCommand { get; set; }

        public CommandBase SelectTermTagCommand { get; set; }

        public CommandBase DeleteTermTagCommand { get; set; }

        public CommandBase SelectPatternCommand { get; set; }

        public CommandBase DeletePatternCommand { get; set; }

        public CommandBase SearchCommand { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// A public parameterless constructor is required because the XAML creates an instance of
        /// this class as the control's DataContext.
        /// </summary>
        public FilterPatternsViewModel() 
            : base()
        {
        }
        #endregion Constructor

        #region Constants
        /// <summary>
        /// Bindings only refresh when the name passed to OnPropertyChanged equals the bound
        /// property name. For example, "FilterName" refreshes Text="{Binding FilterName}". When
        /// renaming a property, keep its constant in step.
        /// </summary>
        private const String PatternGroupPropertyName = "PatternGroup";

        private const String TextRestrictionPropertyName = "TextRestriction";

        private const String TermRestrictionPropertyName = "TermRestriction"; 

        private const String TermTagRestrictionPropertyName = "TermTagRestriction"; 

        private const String ClusterRestrictionPropertyName = "ClusterRestriction";

        private const String PatternRestrictionPropertyName = "PatternRestriction"; 

        private const String OnlyClusterAndTermTagRestrictionsPropertyName = "OnlyClusterAndTermTagRestrictions";

        private const String TextRestrictionIsEnabledPropertyName = "TextRestrictionIsEnabled";

        private const String TermRestrictionIsEnabledPropertyName = "TermRestrictionIsEnabled";

        private const String TermTagRestrictionIsEnabledPropertyName = "TermTagRestrictionIsEnabled";

        private const String ClusterRestrictionIsEnabledPropertyName = "ClusterRestrictionIsEnabled";

        private const String PatternRestrictionIsEnabledPropertyName = "PatternRestrictionIsEnabled";

        private const String PatternEnabledPropertyName = "PatternEnabled";

        private const String IndexablePropertyName = "Indexable";

        private const String FlagPropertyName = "Flag";

        private const String RevisedPropertyName = "Revised";

        private const String UsedAsSubpatternPropertyName = "UsedAsSubpattern";

        private const String HasRshpsPropertyName = "HasRSHPs";

        private const String HasExamplesPropertyName = "HasExamples";

        private const String SummaryPropertyName = "Summary";

        private const String FilterNamePropertyName = "FilterName";

        private const String FilterPatternExamplePropertyName = "FilterPatternExample";

        private const String EqualsToFilterIsEnabledPropertyName = "EqualsToFilterIsEnabled";

        private const String GreaterThanFilterIsEnabledPropertyName = "GreaterThanFilterIsEnabled";

        private const String LowerThanFilterIsEnabledPropertyName = "LowerThanFilterIsEnabled";

        private const String EqualsToFilterPropertyName = "EqualsToFilter";

        private const String GreaterThanFilterPropertyName = "GreaterThanFilter";

        private const String LowerThanFilterPropertyName = "LowerThanFilter";

        private const String ShowingComplexPatternsPropertyName = "ShowingComplexPatterns";
        #endregion Constants
    }
}
