/*
 * View model and converter for a dialog that defines a relationship between a first term and one
 * or more second terms, with a semantic, an optional sub-semantic with a numeric group id, a role
 * and a minimum/maximum cardinality. Property setters store values and raise change notifications
 * for themselves and for the derived flags the view binds to. Validation runs per field through
 * OnValidateField, which the base class calls with a property name. Choosing a sub-semantic resets
 * the group id and then raises it until validation finds a value not already used by another
 * relationship. The converter turns a semantic and an optional role string into the single label
 * shown for them.
 */
namespace KnowledgeManager.PL.Thesaurus.RelationshipEdition
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Cake.Engine;
    using System.Windows.Controls;
    using System.Linq;
    using Privara.Windows.MVVM.ViewModels;
    using Cake.Utilities;
    using System.Collections.ObjectModel;
    using KnowledgeManager.PL.Properties;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Documents;

    public class RelationshipWindowViewModel : ValidatableViewModelBase
    {
        #region Constants
        /// <summary>
        /// Maximum cardinality values that skip the numeric comparison in
        /// ValidateMinMaxCardinality; they are matched case-insensitively.
        /// </summary>
        private const string C_asterisk   = "*";
        private const string C_n          = "n";
        /// <summary>
        /// Initial text for both cardinality fields, set by the constructor.
        /// </summary>
        private const string DefaultCardinality = "1";

        // Propery names
        private const string AvailableTermsPropertyName           = "AvailableTerms";
        /// <summary>
        /// These strings must equal the property names exactly, because OnValidateField compares
        /// incoming field names against them and the view matches notifications by name.
        /// </summary>
        private const string Term1PropertyName                    = "Term1";
        private const string Term1NamePropertyName                = "Term1Name";
        private const string Term1TagNamePropertyName             = "Term1TagName";
        private const string Term2PropertyName                    = "Term2";
        private const string Term2NamePropertyName                = "Term2Name";
        private const string Term2TagNamePropertyName             = "Term2TagName";
        private const string SelectedSemanticPropertyName         = "SelectedSemantic";
        private const string SelectedRolePropertyName             = "SelectedRole";
        private const string SelectedSubSemanticPropertyName      = "SelectedSubSemantic"; 
        private const string MininumCardinalityPropertyName       = "MinimumCardinality";
        private const string MaximumCardinalityPropertyName       = "MaximumCardinality";
        private const string ShowAdvancedPropertyName             = "ShowAdvanced";
        private const string LineOfSubtype_Y1PropertyName         = "LineOfSubtype_Y1";
        private const string Term2_ShowTermTagPropertyName        = "Term2_ShowTermTag";
        #endregion Constants

        #region Fields
        Term          myTerm1;
        string    myTerm1Name;
        string    myTerm1TagName;
        /// <summary>
        /// Holds a list because the second side may carry several terms; Term2_ShowTermTag and
        /// ValidateTerm1AndTerm2 depend on that.
        /// </summary>
        List<Term>    myTerm2;
        string        myTerm2Name;
        string        myTerm2TagName;
        string    mySelectedRole;
        SemanticItem       mySelectedSemantic;
        SemanticItem       mySelectedSubSemantic;
        string    myMinCardinality;
        string    myMaxCardinality;
        #endregion Fields

        ObservableCollection<Term> _AvailableTerms;

        /// <summary>
        /// Assigns through the properties rather than the fields, so change notifications fire and
        /// both cardinalities start as "1".
        /// </summary>
        public RelationshipWindowViewModel()
        {
            this.MinimumCardinality = DefaultCardinality;
            this.MaximumCardinality = DefaultCardinality;
        }

        /// <summary>
        /// Group id used with the sub-semantic; CheckSubSemanticNumericGroupId raises it by writing
        /// the backing field directly, so the loop there triggers no notifications until the
        /// sub-semantic setter raises this name afterwards.
        /// </summary>
        public int subSemanticGroupIdNumeric
        {
            get
            {
                return _subSemanticGroupIdNumeric;
            }
            set
            {
                _subSemanticGroupIdNumeric = value;
                this.OnPropertyChanged(subSemanticGroupIdNumericPropertyName);
            }
        }
        private int _subSemanticGroupIdNumeric;

        private const string subSemanticGroupIdNumericPropertyName = "subSemanticGroupIdNumeric";

        /// <summary>
        /// The getter is ANDed with AdvancedViewCheckBoxVisibility, so while the semantic's JC is
        /// 1100000 this reads false even after being set true; the setter raises every dependent
        /// name because their values are computed from this one.
        /// </summary>
        public bool ShowAdvanced
        {
            get
            {
                return AdvancedViewCheckBoxVisibility && _showAdvanced;
            }
            set
            {
                _showAdvanced = value;
                this.OnPropertyChanged(ShowAdvancedPropertyName);
                this.OnPropertyChanged(LineOfSubtype_Y1PropertyName);
                this.OnPropertyChanged(AdvancedViewCheckBoxVisibilityPropertyName);
                this.OnPropertyChanged(ShowAdvancedOrIsFeatureModelPropertyName);
            }
        }
        private bool _showAdvanced;

        /// <summary>
        /// Stays true for a semantic with JC 1100000 even though ShowAdvanced is then forced false.
        /// </summary>
        public bool ShowAdvancedOrIsFeatureModel
        {
            get
            {
                 return ShowAdvanced || IsFeatureModel;
            }
        }
        private const string ShowAdvancedOrIsFeatureModelPropertyName = "ShowAdvancedOrIsFeatureModel";

        public bool IsFeatureModel
        {
             get
            {
                return this.SelectedSemantic != null && this.SelectedSemantic.JC == 1100000;
            }
        }
            

        private const string IsFeatureModelPropertyName = "IsFeatureModel";

        /// <summary>
        /// True whenever both a semantic and a sub-semantic are chosen, except when the semantic's
        /// JC is 1100000 and the sub-semantic's JC is 1100300 or 1100350;
        /// CheckSubSemanticNumericGroupId only runs its search when this is true.
        /// </summary>
        public bool SubSemanticRequiresGroupId
        {
            get
            {
                bool showGroupId = false;

                
                if (this.SelectedSemantic != null && this.SelectedSubSemantic != null)
                {
                    // The group Id numeric panel will be visible depending the semantic
                    showGroupId = true;

                    if (this.SelectedSemantic.JC == 1100000)    // Feature model
                    {
                        if (this.SelectedSubSemantic.JC == 1100300 || this.SelectedSubSemantic.JC == 1100350)
                        {
                            showGroupId = false;
                        }
                    }
                }
                return showGroupId;
            }
        }

        private const string SubSemanticRequiresGroupIdPropertyName = "SubSemanticRequiresGroupId";

        /// <summary>
        /// True when no semantic is chosen or its JC is anything but 1100000.
        /// </summary>
        public bool AdvancedViewCheckBoxVisibility
        {
            get
            {
                return (this.SelectedSemantic == null) || (this.SelectedSemantic != null) && !(this.SelectedSemantic.JC == 1100000);
            }
        }

        /// <summary>
        /// Returns -30 while ShowAdvancedOrIsFeatureModel is true and -10 otherwise; ShowAdvanced's
        /// setter raises this name so the bound value refreshes.
        /// </summary>
        public int LineOfSubtype_Y1
        {
            get
            {
                int retval = -10;

                if (ShowAdvancedOrIsFeatureModel)
                {
                    retval = -30;
                }

                return retval;
            }
        }

        #region Properties
        public Term Term1
        {
            get { return myTerm1; }
            set
            { 
                myTerm1 = value;
                
                OnPropertyChanged(Term1PropertyName);
            }
        }

        public string Term1Name
        {
            get { return myTerm1Name; }
            set
            {
                myTerm1Name = value;

                OnPropertyChanged(Term1NamePropertyName);
            }
        }

        public string Term1TagName
        {
            get { return myTerm1TagName; }
            set
            {
                myTerm1TagName = value;

                OnPropertyChanged(Term1TagNamePropertyName);
            }
        }

        /// <summary>
        /// Replacing the list also raises Term2_ShowTermTag, whose result depends on the list's
        /// length.
        /// </summary>
        public List<Term> Term2
        {
            get { return myTerm2; }
            set
            {
                myTerm2 = value;

                OnPropertyChanged(Term2PropertyName);
                OnPropertyChanged(Term2_ShowTermTagPropertyName);
            }
        }

        /// <summary>
        /// True for a null list or one with zero or one term; with two or more terms it returns
        /// false.
        /// </summary>
        public bool Term2_ShowTermTag
        {
            get
            {
                bool retval = true;

                if (myTerm2 != null && myTerm2.Count > 1)
                {
                    retval = false;
                }
 
                return retval;
            }
        }

        public string Term2Name
        {
            get
            {
                return myTerm2Name;
            }
            set
            {
                myTerm2Name = value;

                OnPropertyChanged(Term2NamePropertyName);
            }
        }

        public string Term2TagName
        {
            get { return myTerm2TagName; }
            set
            {
                myTerm2TagName = value;

                OnPropertyChanged(Term2TagNamePropertyName);
            }
        }

        /// <summary>
        /// The setter stores the value without raising a notification; SelectedSemantic's setter
        /// raises the role name instead.
        /// </summary>
        public string SelectedRole
        {
            get { return mySelectedRole; }
            set
            {
                mySelectedRole = value; 
            }
        }

        public bool Side1WasPreset = false;

        /// <summary>
        /// Runs before the new semantic is stored, so when the preset below assigns
        /// SelectedSubSemantic, SelectedSemantic still reads null, SubSemanticRequiresGroupId is
        /// false and no group id search runs.
        /// </summary>
        public SemanticItem SelectedSemantic
        {
            get { return mySelectedSemantic; }
            set
            {
                // Only the first assignment from null to a semantic with JC 1100000 presets the
                // sub-semantic and group id; later changes between semantics keep the current
                // sub-semantic.
                if(mySelectedSemantic == null && value != null && value.JC == 1100000) // It's Feature Model initial setting
                {
                    this.SelectedSubSemantic = value.Engine.Semantics_FeatureModel_Mandatory_Type;
                    this.subSemanticGroupIdNumeric = 1;
                }

                mySelectedSemantic = value;

                this.OnPropertyChanged(ShowAdvancedOrIsFeatureModelPropertyName);
                this.OnPropertyChanged(IsFeatureModelPropertyName);

                this.OnPropertyChanged(SelectedSemanticPropertyName);
                this.OnPropertyChanged(SelectedRolePropertyName);
                this.OnPropertyChanged(SubSemanticRequiresGroupIdPropertyName);
                this.OnPropertyChanged(AdvancedViewCheckBoxVisibilityPropertyName);
            }
        }

        /// <summary>
        /// When the value differs by ==, the group id is reset to 1 and
        /// CheckSubSemanticNumericGroupId(true) moves it to the first free value; assigning the
        /// same value skips both and only re-raises the notifications.
        /// </summary>
        public SemanticItem SelectedSubSemantic
        {
            get { return mySelectedSubSemantic; }
            set
            {
                var changedSubSemantic = !(this.mySelectedSubSemantic == value);

                // GroupId value doesn't matter for some semantics
                if (changedSubSemantic)
                {
                    this.subSemanticGroupIdNumeric = 1;
                }

                // Stored before the search so that IsValid inside CheckSubSemanticNumericGroupId
                // validates against the new sub-semantic.
                mySelectedSubSemantic = value;

                if(changedSubSemantic)
                {
                    this.subSemanticGroupIdNumeric = 1;

                    this.CheckSubSemanticNumericGroupId(true);
                }
                
                this.OnPropertyChanged(SubSemanticRequiresGroupIdPropertyName);

                this.OnPropertyChanged(subSemanticGroupIdNumericPropertyName);

                this.OnPropertyChanged(SelectedSubSemanticPropertyName);
            }
        }
        #endregion Properties

        /// <summary>
        /// Repeatedly validates and bumps the group id while the field reported in
        /// myLasErrorFieldName is the group id; with group ids 1 and 2 already in use the value
        /// goes 1, 2, 3 and stops at 3. With changeIt false the loop runs once and changes nothing.
        /// </summary>
        internal void CheckSubSemanticNumericGroupId(bool changeIt)
        {
            if (this.SubSemanticRequiresGroupId && !this.avoidRecursiveCall)
            {
                // The flag makes any nested call return at once while this loop is running.
                this.avoidRecursiveCall = true;

                var tryAgain = false;

                do
                {
                    // Stops as soon as the view model is valid or the failing field is some other
                    // field, so an error elsewhere never moves the group id.
                    tryAgain = !this.IsValid() && (String.Compare(this.myLasErrorFieldName, subSemanticGroupIdNumericPropertyName, true) == 0) && changeIt;

                    if (tryAgain)
                    {
                        this._subSemanticGroupIdNumeric += 1;
                    }

                } while (tryAgain);

                this.avoidRecursiveCall = false;
            }
        }

        /// <summary>
        /// Set only for the duration of the loop in CheckSubSemanticNumericGroupId.
        /// </summary>
        private bool avoidRecursiveCall = false;

        #region Properties
        public string MaximumCardinality
        {
            get { return myMaxCardinality; }
            set 
            { 
                myMaxCardinality = value;

                OnPropertyChanged(MaximumCardinalityPropertyName);
            }
        }

        public string MinimumCardinality
        {
            get { return myMinCardinality; }
            set
            { 
                myMinCardinality = value;

                OnPropertyChanged(MininumCardinalityPropertyName);
            }
        }

        public ObservableCollection<Term> AvailableTerms
        {
            get
            {
                return _AvailableTerms;
            }
            set
            {
                _AvailableTerms = value;

                OnPropertyChanged(AvailableTermsPropertyName);
            }
        }
        #endregion
        private Language _languageToFilter;

        /// <summary>
        /// Besides its own name, the setter also raises a notification named "FilterByLanguage".
        /// </summary>
        public Language LanguageToFilter
        {
            get {
                return _languageToFilter;
            }
            set {
                _languageToFilter = value;

                OnPropertyChanged("LanguageToFilter");
                OnPropertyChanged("FilterByLanguage");
            }
        }

        #region Validation
        /// <summary>
        /// Maps a property name to its check; names with no check return an empty string, meaning
        /// valid. Term1 and Term1Name share one check, as do Term2 and Term2Name.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            string validationErrorMsg = string.Empty;

            if (fieldName == Term1NamePropertyName)
            {
                validationErrorMsg = ValidateTerm1();
            }
            else if (fieldName == SelectedSemanticPropertyName)
            {
                validationErrorMsg = ValidateSemantic();
            }
            else if (fieldName == SelectedRolePropertyName)
            {
                validationErrorMsg = ValidateRole();
            }
            else if (fieldName == Term2NamePropertyName)
            {
                validationErrorMsg = ValidateTerm2();
            }
            else if (fieldName == MininumCardinalityPropertyName)
            {
                validationErrorMsg = ValidateMinMaxCardinality(true);
            }
            else if (fieldName == MaximumCardinalityPropertyName)
            {
                validationErrorMsg = ValidateMinMaxCardinality(false);
            }
            else if (fieldName == Term1PropertyName)
            {
                validationErrorMsg = ValidateTerm1();
            }
            else if (fieldName == Term2PropertyName)
            {
                validationErrorMsg = ValidateTerm2();
            }
            else if (String.Compare(fieldName, subSemanticGroupIdNumericPropertyName) == 0)
            {
                validationErrorMsg = this.ValidateSubSemanticGroupIdNumeric();
            }
            
            return validationErrorMsg;
        }

        /// <summary>
        /// Reports a clash only for semantic JC 1100000 with sub-semantic JC 1100250 or 1100200,
        /// and only when Term1 is a variability term; for any other combination the group id is
        /// always valid.
        /// </summary>
        private string ValidateSubSemanticGroupIdNumeric()
        {
            var retVal = string.Empty;

            if (this.SelectedSemantic != null && this.SelectedSubSemantic != null && this.SelectedSemantic.JC == 1100000 && (this.SelectedSubSemantic.JC == 1100250 || this.SelectedSubSemantic.JC == 1100200))
            {
                // Searches the hierarchy artifact when the engine has one, otherwise the domain
                // artifact.
                var artifactToUse = this.SelectedSemantic.Engine.ArtifactForCalculatingHierarchies ?? this.SelectedSemantic.Engine.DomainArtifact;
                    
                // There is no reason to search
                if (Term1 != null && Term1.IsVariabilityTerm)
                {
                    // A relationship clashes if it has the same semantic, a sub-semantic of JC
                    // 1100250 or 1100200 and the same group id, and either starts from a different
                    // first term, or starts from Term1 but uses the other sub-semantic; one from
                    // Term1 with the same sub-semantic and group id does not clash.
                    var retVal2 = artifactToUse.RSHPs.Where(rshp => rshp.Kind == this.SelectedSemantic && rshp.SubKind != null && (rshp.SubKind.JC == 1100250 || rshp.SubKind.JC == 1100200))
                                         .Where(rshp => ((rshp.KEs_OrderedByConceptOrder.FirstOrDefault())?.Term != this.Term1 && this.subSemanticGroupIdNumeric == rshp.SubKindGroupId)
                                                      || ((rshp.KEs_OrderedByConceptOrder.FirstOrDefault())?.Term == this.Term1  && this.subSemanticGroupIdNumeric == rshp.SubKindGroupId
                                                      && rshp.SubKind != this.SelectedSubSemantic));

                    if (retVal2.Count() > 0)
                    {
                        retVal = Cake.Revamp2.Pl.Properties.Resources.SubKindGroupIdAlreadyInUse;
                    }
                }
            }

            return retVal;

        }

        /// <summary>
        /// Checks only the name text, not the Term1 object, so a blank name is an error even when
        /// Term1 is set; any exception is logged and the field is then treated as valid.
        /// </summary>
        private string ValidateTerm1()
        {
            string validationErrorMsg = string.Empty;

            try
            {
                if (string.IsNullOrWhiteSpace(this.Term1Name))
                {
                    validationErrorMsg = RelationshipWindowResources.MandatoryFieldErrorMsg;
                }
            }
            catch(Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }

            return validationErrorMsg;
        }

        /// <summary>
        /// A blank name yields the mandatory message; otherwise the entries are compared with
        /// Term1, and any exception is logged with an empty message returned.
        /// </summary>
        private string ValidateTerm2()
        {
            string validationErrorMsg = string.Empty;

            try
            {
                if (string.IsNullOrWhiteSpace(this.Term2Name))
                {
                    validationErrorMsg = RelationshipWindowResources.MandatoryFieldErrorMsg;
                }
                else
                {
                    validationErrorMsg = ValidateTerm1AndTerm2();
                }
            }
            catch(Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }

            return validationErrorMsg;
        }

        /// <summary>
        /// Returns the equal-terms message for the first entry in Term2 whose InternalCode matches
        /// Term1's; null entries and a null Term1 are skipped.
        /// </summary>
        private string ValidateTerm1AndTerm2()
        {
            string validationErrorMsg = string.Empty;
            foreach (Term term2 in Term2)
            {
                if ((Term1 != null && term2 != null) && Term1.InternalCode == term2.InternalCode)
                {
                    validationErrorMsg = KnowledgeManager.PL.Properties.Resources.TERMS_ARE_EQUALS;
                    break;
                } 
            }
            return validationErrorMsg;
        }

        private string ValidateSemantic()
        {
            string validationErrorMsg = string.Empty;
            try
            {
                if ((this.SelectedSemantic == null))
                {
                    validationErrorMsg = RelationshipWindowResources.MandatoryFieldErrorMsg;
                }
            }
            catch(Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }

            return validationErrorMsg;
        }

        /// <summary>
        /// Only null fails; an empty role string passes.
        /// </summary>
        private string ValidateRole()
        {
            string validationErrorMsg = string.Empty;
            try
            {
                if ((this.SelectedRole == null ))
                {
                    validationErrorMsg = RelationshipWindowResources.MandatoryFieldErrorMsg;
                }
            } 
            catch(Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }

            return validationErrorMsg;
        }

        /// <summary>
        /// Checks the minimum alone: blank gives the mandatory message, text that double.TryParse
        /// rejects gives the numeric message.
        /// </summary>
        private string ValidateMinCardinality()
        {
            string validationErrorMsg = string.Empty;

            if (string.IsNullOrWhiteSpace(this.MinimumCardinality))
            {
                validationErrorMsg = RelationshipWindowResources.MandatoryFieldErrorMsg;
            }
            else
            {
                double num = 1;

                if (!double.TryParse(this.MinimumCardinality, out num))
                {
                    validationErrorMsg = RelationshipWindowResources.NumericValueErrorMsg;
                }
            }
            return validationErrorMsg;
        }

        /// <summary>
        /// Both fields blank gives no error. If the minimum parses and the maximum is neither "n"
        /// nor "*", a numeric maximum below it is an error for whichever field asked, so min 3 and
        /// max 2 fails both fields with different messages while max "n" passes. A non-numeric
        /// minimum is reported only on the minimum field.
        /// </summary>
        private string ValidateMinMaxCardinality(bool fromMin)
        {

            string validationErrorMsg = string.Empty;

            try
            {
                Double dMin;
                // Parsing uses the current culture, so the decimal separator accepted depends on
                // the user's settings.
                bool resultMin = Double.TryParse(this.MinimumCardinality, out dMin);

                Double dMax;
                bool resultMax = Double.TryParse(this.MaximumCardinality, out dMax);

                if (!string.IsNullOrWhiteSpace(this.MinimumCardinality) || !string.IsNullOrWhiteSpace(this.MaximumCardinality))
                {
                    if (resultMin)
                    {
                        if ((string.Compare(this.MaximumCardinality, C_n, true) != 0 && string.Compare(this.MaximumCardinality, C_asterisk, true) != 0))
                        {
                            if (resultMax)
                            {
                                if (!((dMin == 0 && dMax == 0) || dMin <= dMax))
                                {
                                    if (fromMin)
                                    {
                                        validationErrorMsg = KnowledgeManager.PL.Properties.Resources.ERROR_MESSAGE_VALIDATE_CARDINALITY_MIN_MAX;
                                    }
                                    else
                                    {
                                        validationErrorMsg = KnowledgeManager.PL.Properties.Resources.ERROR_MESSAGE_VALIDATE_CARDINALITY_MAX_MIN;
                                        
                                    }

                                }
                            }
                            else
                            {
                                // A parsed minimum is never blank, so this reduces to reporting a
                                // non-numeric maximum only when the maximum field is being
                                // validated.
                                if ((dMin != 0 || !string.IsNullOrWhiteSpace(this.MinimumCardinality)) && !fromMin)
                                {
                                    validationErrorMsg = KnowledgeManager.PL.Properties.Resources.ERROR_MESSAGE_VALIDATE_MAX_CARDINALITY;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (fromMin)
                        {
                            validationErrorMsg = KnowledgeManager.PL.Properties.Resources.ERROR_MESSAGE_VALIDATE_MIN_CARDINALITY;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            
            return validationErrorMsg;
        }



        #endregion

        #region AlternateView
        private const string AdvancedViewCheckBoxVisibilityPropertyName = "AdvancedViewCheckBoxVisibility";


        #endregion AlternateView
    }
    
    /// <summary>
    /// Produces one label from a semantic item and a role string passed in either order in the
    /// first two binding values; other value types are ignored.
    /// </summary>
    public class SemanticItemAndRoleToStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string retVal = string.Empty;

            // Any target type other than string, or no values, gives an empty string.
            if (targetType == typeof(string) && values != null && values.Length > 0)
            {
                string     role = string.Empty;
                SemanticItem  semanticItem = null;

                object value = null;

                value = values[0];

                if (value is SemanticItem)
                {
                    semanticItem = (SemanticItem) value;
                }
                else if (value is string)
                {
                    role = (string) value;                    
                }
                
                // When both values have the same type, the second overwrites the first.
                if (values.Length > 1)
                {
                    value = values[1];

                    if (value is SemanticItem)
                    {
                        semanticItem = (SemanticItem)value;
                    }
                    else if (value is string)
                    {
                        role = (string)value;
                    }
                }
                
                // Picks the explicit role if non-blank, else the semantic's RoleA if non-blank,
                // else the semantic's Name; with no semantic and no role the result is null.
                retVal = semanticItem?.Name;
                
                if(string.IsNullOrWhiteSpace(role))
                {
                    role = semanticItem?.RoleA;
                }

                if (!string.IsNullOrWhiteSpace(role))
                {
                    retVal = role;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Throws NotSupportedException, so bindings using this converter can only flow from source
        /// to view.
        /// </summary>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        
    }
}
