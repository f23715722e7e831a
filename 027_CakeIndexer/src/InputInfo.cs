/*
 * Holds one token of analysed input text together with its dictionary term, tag, semantics,
 * grammatical flags and a set of alternative readings (candidates). Candidates are added through
 * AddNewCandidate, which merges an unclassified-noun reading with a noun reading of the same text
 * instead of keeping both. AddNewCandidateThatClarifies and ClarifyInputInfoWithCandidate then
 * make one reading the token's own and lock it. Validity is a three-state value, null meaning
 * undecided, read through several derived properties. Tokens can be deep-copied, released through
 * Dispose, checked against a term from the tokenization stage, and written to or read from a
 * single II XML element.
 */
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using System.Collections.Generic;

namespace Cake.Indexer
{
  /// <summary>
  /// Tokens link to neighbours through PreviousInfo and NextInfo and may own nested sub-tokens and
  /// candidates, each itself an InputInfo, so Dispose, ClearCandidates and Copy recurse through
  /// these trees.
  /// </summary>
  public class InputInfo
  {
    #region DATA FIELDS

    /// <summary>
    /// When InputTerm is set, GetTextValue and ToString return its NormalizedName rather than
    /// InputText, and Person, Gender and Number read from it before NormalizeInfo.
    /// </summary>
    public Term InputTerm { get; set; }
    public string InputText { get; set; }
    #region Narrow\Wide
    /// <summary>
    /// Reading converts InputText to its narrow form, while writing stores the wide form of the
    /// given value, so after a set through this property InputText holds the widened text.
    /// </summary>
    public string NarrowInputTextForJapanese
    {
      get
      {
        return InputText.ToNarrowJapaneseString();
      }
      set
      {
        InputText = value.ToWideJapaneseString();
      }
    }
    /// <summary>
    /// Mirror of the narrow property: reads widen InputText, and writes store the narrowed value.
    /// </summary>
    public string WideInputTextForJapanese
    {
      get
      {
        return InputText.ToWideJapaneseString();
      }
      set
      {
        InputText = value.ToNarrowJapaneseString();
      }
    }
    #endregion
    /// <summary>
    /// The three-argument constructor sets this to the same text as InputText; FromXml fills it
    /// from the OText attribute and ToXml writes it there.
    /// </summary>
    public string OriginalInputText { get; set; }
    /// <summary>
    /// The term's NormalizedName wins whenever a term is attached, even over a different InputText;
    /// without a term, null, empty or whitespace-only text yields null, unlike ToString, which
    /// returns InputText as it is.
    /// </summary>
    public string GetTextValue()
    {
      string result = null;
      if (this.InputTerm != null)
      {
        result = this.InputTerm.NormalizedName;
      }
      else
      {
        if (!string.IsNullOrWhiteSpace(this.InputText))
          result = this.InputText;
      }
      return result;
    }

    public Term_Tag InputTerm_Tag { get; set; }
    /// <summary>
    /// An explicitly set tag takes precedence over the attached term's Kind; with neither, the
    /// result is null, which makes VerbalForm return None.
    /// </summary>
    public Term_Tag GetTermTag()
    {
      Term_Tag result = null;
      if (this.InputTerm_Tag != null)
      {
        result = this.InputTerm_Tag;
      }
      else
      {
        if (this.InputTerm != null)
          result = this.InputTerm.Kind;
      }
      return result;
    }

    public SemanticItem InputSemantics { get; set; }

    public InputInfo PreviousInfo { get; set; }
    public InputInfo NextInfo { get; set; }
    public List<InputInfo> SubTokens { get; set; }

    public bool Conditional { get; set; }
    public bool Negative { get; set; }
    public bool Pasive { get; set; }

    public bool Perfect { get; set; }

    public bool Power { get; set; }

    public int Perfect_Tense { get; set; }
    public byte Question { get; set; }
    public int AbsolutePosition { get; set; }
    public int ConceptOrderInRSHP { get; set; }
    public bool CanBeFormalizedAsOccurence { get; set; }
    public string AccumulatedTextForWildCard;

    public bool Locked { get; set; }
    public bool LockedForJP { get; set; }

    /// <summary>
    /// Compared by reference, since InputInfo overrides neither Equals nor GetHashCode, so two
    /// candidates with equal text and tag can coexist; AddNewCandidate merges only the
    /// unclassified-noun case. Stays null until the first candidate is added.
    /// </summary>
    public HashSet<InputInfo> Candidates { get; set; }
    /// <summary>
    /// Set by the clarify methods; RemoveCandidate and ClearCandidates reset it and mark the token
    /// invalid.
    /// </summary>
    public InputInfo SelectedCandidate { get; set; }

    public PatternsTree.UNormalizer.UNormalizerInfo UNormalizerInfo;

    /// <summary>
    /// Three-state validity: true is valid, false invalid, null undecided; IsValid, IsInValid,
    /// ValidInfoIsNull and the related properties all derive from this one value.
    /// </summary>
    internal bool? IsValidInternal { get; set; }

    public PatternsTree.ClarificationInfo ClarificationInfo { get; set; }

    /// <summary>
    /// Set to true by AddNewCandidate when a candidate with the unclassified-noun tag, or with no
    /// tag, is added; reset to false when a later noun reading replaces that candidate in place. It
    /// gates the replacement search.
    /// </summary>
    public bool? ExistsUnclassifiedCandidate { get; set; }

    public PatternsTree.TokenizeInfoForInputInfo TokenizationInfo;

    public Normalizer.NormalizeInfo NormalizeInfo;

    public int RelativePosition;

    /// <summary>
    /// Must be true for AssignTermFromTokenizationStage to do anything; otherwise that method
    /// returns 1 without changes.
    /// </summary>
    public bool IdentifiedInTheTokenizationStage;

    public bool CreatedThroughPhraseIdentificator;

    #endregion

    #region CTORS

    /// <summary>
    /// Only CanBeFormalizedAsOccurence is set; text, term and tag stay null, validity undecided and
    /// Candidates null. Copy and FromXml use this as a blank target.
    /// </summary>
    public InputInfo()
    {
      CanBeFormalizedAsOccurence = true;
    }
    /// <summary>
    /// Text and tag are read from the term while the arguments are evaluated, so a null term throws
    /// NullReferenceException before the chained constructor runs.
    /// </summary>
    public InputInfo(Term TheTerm)
      : this(TheTerm, TheTerm.NormalizedName, TheTerm.Kind)
    {
    }
    public InputInfo(Term TheTerm, int AbsolutePosition)
      : this(TheTerm, TheTerm.NormalizedName, TheTerm.Kind)
    {
      this.AbsolutePosition = AbsolutePosition;
    }

    public InputInfo(string TheText, Term_Tag TheTerm_tag)
      : this(null, TheText, TheTerm_tag)
    {
    }
    public InputInfo(Term TheTerm, string TheText, Term_Tag TheTerm_tag)
      : this(TheTerm, TheText, TheText, TheTerm_tag)
    {
    }
    /// <summary>
    /// Every constructor except the parameterless one ends here; the explicit resets repeat field
    /// defaults and leave Candidates, validity and neighbours untouched.
    /// </summary>
    public InputInfo(Term TheTerm, string OriginalInputText, string TheText, Term_Tag TheTerm_tag)
    {
      this.InputTerm = TheTerm;
      this.InputText = TheText;
      this.InputTerm_Tag = TheTerm_tag;
      this.OriginalInputText = OriginalInputText;

      this.Conditional = false;
      this.Negative = false;
      this.Pasive = false;
      this.Perfect = false;
      this.Power = false;
      this.Perfect_Tense = 0;
      this.Question = 0;
      this.SubTokens = null;
      this.AbsolutePosition = 0;
      this.CanBeFormalizedAsOccurence = true;
    }

    #endregion

    #region(Public functions)
    /// <summary>
    /// Releases the token recursively: each sub-token is disposed before the list is cleared, then
    /// ClearCandidates disposes the attached tokenization, normalization and clarification info.
    /// Neighbours are left alone, so disposing one token does not touch PreviousInfo or NextInfo.
    /// Because Copy shares NormalizeInfo and ClarificationInfo between source and target, disposing
    /// either one disposes those objects for both.
    /// </summary>
    public void Dispose()
    {
      this.InputTerm = null;
      this.InputText = null;
      this.InputTerm_Tag = null;
      if (this.SubTokens != null)
      {
        foreach (InputInfo info1 in this.SubTokens)
        {
          info1.Dispose();
        }
        this.SubTokens.Clear();
        this.SubTokens = null;
      }
      if (this.AccumulatedTextForWildCard != null)
      {
        this.AccumulatedTextForWildCard = null;
      }
      this.ClearCandidates();
      if (this.NormalizeInfo != null)
      {
        this.NormalizeInfo.Dispose();
        this.NormalizeInfo = null;
      }
    }

    /// <summary>
    /// Besides dropping the candidate set, resets SelectedCandidate, sets validity to false rather
    /// than undecided, and disposes and nulls the tokenization, normalization and clarification
    /// info; afterwards IsValid and IsValidOrNull are false and IsInValid is true.
    /// </summary>
    public void ClearCandidates()
    {
      this.SelectedCandidate = null;
      this.IsValidInternal = false;

      if (this.TokenizationInfo != null)
      {
        this.TokenizationInfo.Dispose();
        this.TokenizationInfo = null;
      }
      if (this.NormalizeInfo != null)
      {
        this.NormalizeInfo.Dispose();
        this.NormalizeInfo = null;
      }
      if (this.ClarificationInfo != null)
      {
        this.ClarificationInfo.Dispose();
        this.ClarificationInfo = null;
      }
      if (Candidates != null)
      {
        this.Candidates.Clear();
        foreach (var currItem in Candidates)
        {
          currItem.Dispose();
        }
        this.Candidates = null;
      }
    }
    /// <summary>
    /// Removing the selected candidate also clears the selection and marks the token invalid;
    /// passing null while nothing is selected matches that check too and marks the token invalid.
    /// The candidate is disposed even if it was not in the set, so callers must not use it
    /// afterwards.
    /// </summary>
    public void RemoveCandidate(InputInfo TheCandidate)
    {
      if (this.SelectedCandidate == TheCandidate)
      {
        this.SelectedCandidate = null;
        this.IsValidInternal = false;
      }
      if (Candidates != null && TheCandidate != null)
      {
        this.Candidates.Remove(TheCandidate);
        TheCandidate.Dispose();
      }
    }

    /// <summary>
    /// Returns InputText unchanged, possibly null or blank, when no term is attached, unlike
    /// GetTextValue.
    /// </summary>
    public override string ToString()
    {
      if (this.InputTerm != null)
      {
        return this.InputTerm.NormalizedName;
      }
      return InputText;
    }

    /// <summary>
    /// No tag, or a tag whose root is not the engine's verb type, gives None; a verb without
    /// NormalizeInfo or rule type gives Primitive; otherwise the rule's JC code picks Primitive,
    /// Participle or Gerund from the listed codes and Conjugated for any other. For example JC 4002
    /// gives Gerund, and 4080, absent from every list, falls to Conjugated.
    /// </summary>
    public VerbalForm VerbalForm
    {
      get
      {
        var result = VerbalForm.None;
        var currTermTag = this.GetTermTag();
        if (currTermTag != null)
        {
          // Compares the root of the tag hierarchy with the engine's verb type, so a tag below the
          // verb type counts as a verb too.
          if (currTermTag.RootTermTag() == currTermTag.Engine.VerbType)
          {
            result = VerbalForm.Primitive;

            if (NormalizeInfo != null && NormalizeInfo.RuleType != null)
            {
              switch (NormalizeInfo.RuleType.JC)
              {
                case 4035:
                case 4036:
                case 4037:
                case 4038:
                case 4039:
                case 4040:
                case 4041:
                case 4042:
                case 4043:
                case 4044:
                case 4045:
                case 4046:
                case 4047:
                case 4048:
                case 4049:
                case 4050:
                case 4051:
                case 4052:
                case 4053:
                case 4054:
                case 4055:
                case 4056:
                case 4057:
                case 4058:
                case 4059:
                case 4060:
                case 4061:
                case 4062:
                case 4063:
                case 4064:
                case 4065:
                case 4066:
                case 4067:
                case 4068:
                case 4069:
                case 4070:
                case 4071:
                case 4072:
                case 4073:
                case 4074:
                case 4075:
                case 4076:
                case 4077:
                case 4078:
                case 4085:
                case 4086:
                case 4087:
                case 4088:
                case 4089:
                case 4090:
                case 4091:
                case 4092:
                case 4099:
                case 4100:
                case 4101:
                case 4102:
                case 4103:
                case 4104:
                case 4105:
                case 4106:
                case 4113:
                case 4114:
                case 4115:
                case 4116:
                case 4117:
                case 4118:
                case 4119:
                case 4120:
                case 4127:
                case 4128:
                case 4129:
                case 4130:
                case 4131:
                case 4132:
                case 4133:
                case 4134:
                case 4141:
                case 4142:
                case 4143:
                case 4144:
                case 4145:
                case 4146:
                case 4147:
                case 4148:
                case 4155:
                case 4156:
                case 4157:
                case 4158:
                case 4159:
                case 4160:
                case 4161:
                case 4162:
                case 4170:
                case 4171:
                case 4172:
                case 4173:
                case 4174:
                case 4175:
                case 4176:
                  result = VerbalForm.Primitive;
                  break;
                case 4001:
                case 4003:
                case 4004:
                case 4005:
                case 4006:
                case 4007:
                case 4079:
                case 4082:
                case 4083:
                case 4093:
                case 4096:
                case 4097:
                case 4107:
                case 4110:
                case 4111:
                case 4121:
                case 4124:
                case 4125:
                case 4135:
                case 4138:
                case 4139:
                case 4149:
                case 4152:
                case 4153:
                  result = VerbalForm.Participle;
                  break;
                case 4002:
                case 4094:
                case 4108:
                case 4122:
                case 4136:
                case 4150:
                  result = VerbalForm.Gerund;
                  break;
                default:
                  result = VerbalForm.Conjugated;
                  break;
              }
            }
          }
          else
          {
            result = VerbalForm.None;
          }
        }
        return result;
      }
    }

    /// <summary>
    /// Read from the term's Gender field cast to PersonKind, or from NormalizeInfo's
    /// Target_Gender_Person when no term is attached; with neither, First is returned.
    /// </summary>
    public PersonKind Person
    {
      get
      {
        if (this.InputTerm != null)
        {
          return (PersonKind)this.InputTerm.Gender;
        }
        else if (this.NormalizeInfo != null)
        {
          return (PersonKind)this.NormalizeInfo.Target_Gender_Person;
        }
        return PersonKind.First;
      }
    }
    /// <summary>
    /// Same precedence as Person: term, then NormalizeInfo, then Feminine; the same NormalizeInfo
    /// field feeds both Person and Gender.
    /// </summary>
    public GenderKind Gender
    {
      get
      {
        if (this.InputTerm != null)
        {
          return this.InputTerm.Gender;
        }
        else if (this.NormalizeInfo != null)
        {
          return (GenderKind)this.NormalizeInfo.Target_Gender_Person;
        }
        return GenderKind.Feminine;
      }
    }

    /// <summary>
    /// Term first, then NormalizeInfo's Target_Number, defaulting to Singular.
    /// </summary>
    public NumberKind Number
    {
      get
      {
        if (this.InputTerm != null)
        {
          return this.InputTerm.Number;
        }
        else if (this.NormalizeInfo != null)
        {
          return (NumberKind)this.NormalizeInfo.Target_Number;
        }
        return NumberKind.Singular;
      }
    }
    /// <summary>
    /// Undecided counts as not valid here and also as not invalid in IsInValid, so both are false
    /// until a value is set; ValidInfoIsNull tells the undecided case apart.
    /// </summary>
    public bool IsValid
    {
      get
      {
        if (IsValidInternal.HasValue)
          return IsValidInternal.Value;
        return false;
      }
    }
    public bool IsInValid
    {
      get
      {
        if (IsValidInternal.HasValue)
          return !IsValidInternal.Value;
        return false;
      }
    }
    public bool ValidInfoIsNull { get { return !IsValidInternal.HasValue; } }
    public bool IsInvalidOrNull { get { return IsInValid || ValidInfoIsNull; } }
    public bool IsValidOrNull { get { return IsValid || ValidInfoIsNull; } }
    /// <summary>
    /// Write-only and read-only views of the internal three-state value, letting callers outside
    /// the assembly set or read null directly.
    /// </summary>
    public bool? SetIsValid { set { IsValidInternal = value; } }
    public bool? GetIsValidValue { get { return IsValidInternal; } }

    /// <summary>
    /// Returns null, not an empty list, when no candidate set exists; otherwise a new list of
    /// candidates whose validity is true, leaving out undecided and invalid ones. A HashSet has no
    /// guaranteed order, so neither does the list.
    /// </summary>
    public List<InputInfo> GetValidCandidates()
    {
      List<InputInfo> Result = null;

      if (Candidates != null)
      {
        Result = new List<InputInfo>(Candidates.Count);
        foreach (var currInfo in Candidates)
        {
          if (currInfo.IsValid)
          {
            Result.Add(currInfo);
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Overload without a term; delegates with a null term.
    /// </summary>
    public InputInfo AddNewCandidate(string CandidateText, Term_Tag Term_Tag, SemanticItem Semantic_Item, string ClarifierRuleCode, bool? IsValid)
    {
      return this.AddNewCandidate(null, CandidateText, Term_Tag, Semantic_Item, ClarifierRuleCode, IsValid);
    }
    /// <summary>
    /// Takes text and tag from the term and uses its RSHP_Type as the semantic item; a null term
    /// throws.
    /// </summary>
    public InputInfo AddNewCandidate(Term Term, string ClarifierRuleCode, bool? IsValid)
    {
      return this.AddNewCandidate(Term, Term.NormalizedName, Term.Kind, Term.RSHP_Type, ClarifierRuleCode, IsValid);
    }
    /// <summary>
    /// Adds a reading or reuses an existing one and returns the candidate now standing for it,
    /// never null. A new unclassified-noun reading is dropped when a noun-rooted candidate with the
    /// same text exists, which is returned unchanged; a new noun-rooted reading replaces, in place,
    /// an earlier unclassified-noun candidate with the same text. Otherwise a fresh candidate is
    /// added whose ClarificationInfo records ClarifierRuleCode.
    /// </summary>
    public InputInfo AddNewCandidate(Term Term, string CandidateText, Term_Tag Term_Tag, SemanticItem Semantic_Item, string ClarifierRuleCode, bool? IsValid)
    {
      var Result = true;
      InputInfo AlreadyExistingCandidate = null;

      if (Candidates != null)
      {
        // Both sides use null-propagation, so a null Term_Tag makes both sides null and equal and
        // is handled like the unclassified-noun tag. Example: text X with the unclassified tag,
        // arriving after a candidate X with a noun-rooted tag, returns that candidate and adds
        // nothing.
        if (Term_Tag?.InternalCode == Term_Tag?.Engine.Unclassified_NounType.InternalCode)
        {
          // if an existing candidate TAG is UNCLASSIFIED and has the same text value, overwrite it.
          Term_Tag currTermTag = null;
          foreach (var currItem in this.Candidates)
          {
            currTermTag = currItem.GetTermTag();
            if (currTermTag != null)
            {
              if (currItem.GetTextValue() == CandidateText)
              {
                if (currTermTag.RootTermTag().InternalCode == currTermTag.Engine.NounType.InternalCode)
                {
                  Result = false;
                  AlreadyExistingCandidate = currItem;
                  break;
                }
              }
            }
          }
        }
        else
        {
          // The scan runs only while the flag says an unclassified candidate was added and not yet
          // replaced, so each set of the flag allows at most one replacement.
          if (ExistsUnclassifiedCandidate == true)
          {
            if (Term_Tag?.RootTermTag().InternalCode == Term_Tag?.Engine.NounType.InternalCode)
            {
              Term_Tag currTermTag = null;
              foreach (var currItem in this.Candidates)
              {
                currTermTag = currItem.GetTermTag();
                if (currTermTag != null)
                {
                  if (currItem.GetTextValue() == CandidateText)
                  {
                    if (currTermTag.InternalCode == currTermTag.Engine.Unclassified_NounType.InternalCode)
                    {
                      Result = false;
                      // if a new candidate TAG comes, and its ROOT candidate is NOUN_TYPE,
                      // just update the info of the ALREADY EXISTING candidate.
                      currItem.InputTerm = Term;
                      currItem.InputTerm_Tag = Term_Tag;
                      currItem.InputSemantics = Semantic_Item;
                      currItem.IsValidInternal = IsValid;
                      // Relies on the matched candidate having a ClarificationInfo, which
                      // candidates created in this method always get.
                      currItem.ClarificationInfo.SelectedCRCode = ClarifierRuleCode;
                      ExistsUnclassifiedCandidate = false;
                      AlreadyExistingCandidate = currItem;
                      break;
                    }
                  }
                }
              }
            }
          }
        }
      }

      // Reached when no merge applied, including while the set is still null; since the set
      // compares by reference, the new object is always added even if an equal-text candidate
      // exists.
      if (Result)
      {
        var ResultCandidate = new InputInfo(Term, CandidateText, Term_Tag);
        ResultCandidate.InputSemantics = Semantic_Item;
        ResultCandidate.ClarificationInfo = new PatternsTree.ClarificationInfo();

        if (this.Candidates == null)
          this.Candidates = new HashSet<InputInfo>();

        this.Candidates.Add(ResultCandidate);

        // Flags the unclassified case so a later noun reading of the same text can replace this
        // candidate through the branch above.
        if (Term_Tag?.InternalCode == Term_Tag?.Engine.Unclassified_NounType.InternalCode)
          this.ExistsUnclassifiedCandidate = true;

        ResultCandidate.IsValidInternal = IsValid;
        ResultCandidate.ClarificationInfo.SelectedCRCode = ClarifierRuleCode;
        AlreadyExistingCandidate = ResultCandidate;
      }
      return AlreadyExistingCandidate;
    }

    public InputInfo AddNewCandidateThatClarifies(Term Term, string ClarifierRuleCode, bool IsValid, SemanticItem semanticItem)
    {
      return this.AddNewCandidateThatClarifies(Term, Term.NormalizedName, Term.Kind, semanticItem, ClarifierRuleCode, IsValid);
    }
    public InputInfo AddNewCandidateThatClarifies(string CandidateText, Term_Tag Term_Tag, SemanticItem Semantic_Item, string ClarifierRuleCode, bool IsValid)
    {
      return this.AddNewCandidateThatClarifies(null, CandidateText, Term_Tag, Semantic_Item, ClarifierRuleCode, IsValid);
    }
    /// <summary>
    /// Adds or merges the candidate, then makes it this token's own reading: tag, term and
    /// semantics are copied, and the token is marked valid and locked. InputText is left as it was,
    /// so GetTextValue reflects the new reading only when a term is given.
    /// </summary>
    private InputInfo AddNewCandidateThatClarifies(Term Term, string CandidateText, Term_Tag Term_Tag, SemanticItem Semantic_Item, string ClarifierRuleCode, bool IsValid)
    {
      var ResultCandidate = AddNewCandidate(Term, CandidateText, Term_Tag, Semantic_Item, ClarifierRuleCode, IsValid);
      SelectedCandidate = ResultCandidate;
      InputTerm_Tag = Term_Tag;
      InputTerm = Term;
      InputSemantics = Semantic_Item;
      IsValidInternal = true;
      Locked = true;

      return ResultCandidate;
    }
    /// <summary>
    /// Adopts an existing candidate without adding it to the set; text, tag and term are copied but
    /// InputSemantics is not, and the token becomes valid and locked.
    /// </summary>
    public void ClarifyInputInfoWithCandidate(InputInfo Candidate)
    {
      this.InputText = Candidate.InputText;
      this.InputTerm_Tag = Candidate.InputTerm_Tag;
      this.InputTerm = Candidate.InputTerm;
      this.SelectedCandidate = Candidate;
      this.Locked = true;
      this.IsValidInternal = true;
    }

    /// <summary>
    /// Sub-tokens, candidates and the selected candidate are copied deeply, while neighbours are
    /// shared by reference, so SelectedCandidate in the target is a separate object, not a member
    /// of the target's Candidates.
    /// </summary>
    public InputInfo Copy(InputInfo TargetInputInfo)
    {
      // Term, tag and semantics are assigned by reference, so the copy points to the same engine
      // objects.
      TargetInputInfo.InputTerm = this.InputTerm;
      TargetInputInfo.InputText = this.InputText;
      TargetInputInfo.OriginalInputText = this.OriginalInputText;
      TargetInputInfo.InputTerm_Tag = this.InputTerm_Tag;
      TargetInputInfo.InputSemantics = this.InputSemantics;

      // Neighbours are shared by reference, not copied.
      if (this.PreviousInfo != null) { TargetInputInfo.PreviousInfo = this.PreviousInfo; }
      if (this.NextInfo != null) { TargetInputInfo.NextInfo = this.NextInfo; }
      if (this.SubTokens != null)
      {
        TargetInputInfo.SubTokens = new List<InputInfo>();
        foreach (var currSubToken in this.SubTokens)
        {
          TargetInputInfo.SubTokens.Add(currSubToken.Copy(new InputInfo()));
        }
      }

      TargetInputInfo.Conditional = this.Conditional;
      TargetInputInfo.Negative = this.Negative;
      TargetInputInfo.Negative = this.Negative;
      TargetInputInfo.Pasive = this.Pasive;
      TargetInputInfo.Perfect = this.Perfect;
      TargetInputInfo.Power = this.Power;
      TargetInputInfo.Perfect_Tense = this.Perfect_Tense;
      TargetInputInfo.Question = this.Question;
      TargetInputInfo.AbsolutePosition = this.AbsolutePosition;
      TargetInputInfo.ConceptOrderInRSHP = this.ConceptOrderInRSHP;
      TargetInputInfo.AccumulatedTextForWildCard = this.AccumulatedTextForWildCard;

      TargetInputInfo.Locked = this.Locked;
      // NormalizeInfo is shared rather than copied, as is ClarificationInfo below, so
      // ClearCandidates or Dispose on either object disposes them for both.
      TargetInputInfo.NormalizeInfo = this.NormalizeInfo;
      TargetInputInfo.RelativePosition = this.RelativePosition;

      if (Candidates != null)
      {
        TargetInputInfo.Candidates = new HashSet<InputInfo>();
        foreach (var currCandidate in this.Candidates)
        {
          TargetInputInfo.Candidates.Add(currCandidate.Copy(new InputInfo()));
        }
      }

      if (SelectedCandidate != null)
        TargetInputInfo.SelectedCandidate = SelectedCandidate.Copy(new InputInfo());

      TargetInputInfo.IsValidInternal = IsValidInternal;
      TargetInputInfo.ClarificationInfo = ClarificationInfo;
      TargetInputInfo.ExistsUnclassifiedCandidate = ExistsUnclassifiedCandidate;

      // TokenizationInfo, UNormalizerInfo, LockedForJP, CanBeFormalizedAsOccurence,
      // IdentifiedInTheTokenizationStage and CreatedThroughPhraseIdentificator are not copied, so
      // the target keeps its own values.
      return TargetInputInfo;
    }

    /// <summary>
    /// Attaches a term found by the tokenization stage after checking it against what the token
    /// already knows; returns 0 on success or a nonzero code naming the failed check. Checks run in
    /// order and a later failure overwrites an earlier code, so a tag mismatch (2) with two
    /// candidates ends as 5. Nothing changes unless every check passes.
    /// </summary>
    public byte AssignTermFromTokenizationStage(Term TermToAssign)
    {
      byte result = 0;

      HashSet<SemanticItem> clusters = null;
      InputInfo currSelectedCandidate = null;

      if (this.IdentifiedInTheTokenizationStage)
      {
        if (TermToAssign != null)
        {
          if ((this.InputTerm_Tag != null) && (this.InputTerm_Tag != TermToAssign.Kind))
            result = 2; // Tag incoherence.
          // Null or empty clusters on the term accept any semantics.
          if (this.InputSemantics != null)
          {
            clusters = TermToAssign.Clusters;
            if (clusters != null && clusters.Count > 0)
            {
              if (!clusters.Contains(this.InputSemantics))
                result = 4;// Cluster incoherence.
            }
          }

          // Code 5 covers any count other than one, zero included; the single candidate is read
          // with foreach because a HashSet has no indexer.
          if (this.Candidates.Count == 1)
          {
            foreach (var currCandidate in this.Candidates)
            {
              currSelectedCandidate = currCandidate;
              break;
            }

            if (currSelectedCandidate != null)
            {
              if (currSelectedCandidate.InputTerm_Tag != null && currSelectedCandidate.InputTerm_Tag != TermToAssign.Kind)
                result = 7; // Tag incoherence.
              if (currSelectedCandidate.InputSemantics != null && TermToAssign.Clusters != null && TermToAssign.Clusters.Count > 0)
              {
                if (!TermToAssign.Clusters.Contains(currSelectedCandidate.InputSemantics))
                  result = 8; // Cluster incoherence.
              }
            }
            else
            {
              result = 6; // unexpected.
            }
          }
          else
          {
            result = 5; // more than 1 candidates.
          }

          // Reaching 0 means the loop above found a candidate, so currSelectedCandidate is set;
          // both the token and that candidate take the term and its Kind.
          if (result == 0)
          {
            this.InputTerm = TermToAssign;
            this.InputTerm_Tag = TermToAssign.Kind;
            currSelectedCandidate.InputTerm = TermToAssign;
            currSelectedCandidate.InputTerm_Tag = TermToAssign.Kind;
          }
        }
        else
        {
          result = 3; // TermToAssign is null.
        }
      }
      else
      {
        result = 1; // not found in the tokenization stage.
      }
      return result;
    }
    /// <summary>
    /// Same assignment without the flag, tag or cluster checks. The token takes any non-null term;
    /// the single candidate is updated only when exactly one exists, and 5 is returned for a null
    /// set or any other count even though the token was already changed.
    /// </summary>
    public byte AssignTermFromTokenizationStage_NoChecks(Term TermToAssign)
    {
      byte result = 0;

      if (TermToAssign != null)
      {
        this.InputTerm = TermToAssign;
        this.InputTerm_Tag = TermToAssign.Kind;

        InputInfo currSelectedCandidate = null;
        if (this.Candidates != null && this.Candidates.Count == 1)
        {
          foreach (var currCandidate in this.Candidates)
          {
            currSelectedCandidate = currCandidate;
            break;
          }
          if (currSelectedCandidate != null)
          {
            currSelectedCandidate.InputTerm = TermToAssign;
            currSelectedCandidate.InputTerm_Tag = TermToAssign.Kind;
          }
        }
        else
        {
          result = 5; // more than 1 candidates.
        }
      }
      else
      {
        result = 3; // TermToAssign is null.
      }
      return result;
    }
    #endregion

    #region Working with XML
    /// <summary>
    /// Placeholders are the term attribute, escaped text, escaped original text, tag attribute and
    /// semantics attribute; absent parts become empty strings, leaving spaces that XML parsers
    /// ignore.
    /// </summary>
    protected const string InputInfoXmlFormat = "<II {0} Text=\"{1}\" OText=\"{2}\" {3} {4}/>";
    protected const string InputTermXmlAttributeFormat = "T=\"{0}\"";
    protected const string InputTermTagXmlAttributeFormat = "TT=\"{0}\"";
    protected const string InputSemanticItemXmlAttributeFormat = "SI=\"{0}\"";
    public const string InputInfoNodeName = "II";
    public const string TextAttributeName = "Text";
    public const string OriginalTextAttributeName = "OText";
    public const string TermAttributeName = "T";
    public const string TermTagAttributeName = "TT";
    public const string SemanticItemAttributeName = "SI";

    /// <summary>
    /// Example: term code 12, tag 3, no semantics and text a gives &lt;II T="12" Text="a" OText="a"
    /// TT="3" /&gt;. Only codes and the two texts are written, so flags, candidates and sub-tokens
    /// are lost in a round trip through FromXml.
    /// </summary>
    public string ToXml()
    {
      var Result = string.Empty;
      if (this.InputTerm != null)
        Result = string.Format(InputTermXmlAttributeFormat, this.InputTerm.InternalCode);
      var TermTag = string.Empty;
      if (this.InputTerm_Tag != null)
        TermTag = string.Format(InputTermTagXmlAttributeFormat, this.InputTerm_Tag.InternalCode);
      var SemanticItem = string.Empty;
      if (this.InputSemantics != null)
        SemanticItem = string.Format(InputSemanticItemXmlAttributeFormat, this.InputSemantics.InternalCode);
      // SecurityElement.Escape replaces the XML-reserved characters with entities, so quotes or
      // angle brackets in the text stay inside their attribute.
      var finalText = System.Security.SecurityElement.Escape(InputText);
      var finalOriginalText = System.Security.SecurityElement.Escape(OriginalInputText);

      Result = string.Format(InputInfoXmlFormat, Result, finalText, finalOriginalText, TermTag, SemanticItem);

      return Result;
    }

    #region(FromXML)
    /// <summary>
    /// Returns null when no document is produced or the first node is not an II element; because
    /// FirstChild is used, a leading XML declaration or comment node makes the name check fail.
    /// </summary>
    public static InputInfo FromXml(string xml, CAKEEngine engine)
    {
      InputInfo result = null;
      var doc = xml.GetXmlDocument();
      if (doc != null)
      {
        if (doc.ChildNodes?.Count > 0)
        {
          result = FromXml(doc.FirstChild, engine);
        }
      }
      return result;
    }
    public static InputInfo FromXml(System.Xml.XmlNode xmlNode, CAKEEngine engine)
    {
      InputInfo result = null;
      // The name is compared case-insensitively; a null node yields null because its null name
      // does not compare equal to II.
      if (string.Compare(xmlNode?.Name, InputInfoNodeName, true) == 0)
      {
        result = new InputInfo();
        // Missing Text or OText attributes give empty strings, not null; missing or non-numeric T,
        // TT and SI codes, or a null engine, leave those references null.
        result.InputText = GetTextFromXmlNode(xmlNode);
        result.OriginalInputText = GetOriginalTextFromXmlNode(xmlNode);
        result.InputTerm = GetTermFromXmlNode(xmlNode, engine);
        result.InputTerm_Tag = GetTermTagFromXmlNode(xmlNode, engine);
        result.InputSemantics = GetSemanticItemFromXmlNode(xmlNode, engine);
      }
      return result;
    }
    private static string GetTextFromXmlNode(System.Xml.XmlNode xmlNode)
    {
      var result = string.Empty;
      if (xmlNode != null)
      {
        var Attr = xmlNode.Attributes[TextAttributeName];
        if (Attr != null && Attr.Value != null)
        {
          result = Attr.Value.ToString();
        }
      }
      return result;
    }
    private static string GetOriginalTextFromXmlNode(System.Xml.XmlNode xmlNode)
    {
      var result = string.Empty;
      if (xmlNode != null)
      {
        var Attr = xmlNode.Attributes[OriginalTextAttributeName];
        if (Attr != null && Attr.Value != null)
        {
          result = Attr.Value.ToString();
        }
      }
      return result;
    }
    private static Term GetTermFromXmlNode(System.Xml.XmlNode xmlNode, CAKEEngine engine)
    {
      Term result = null;
      var TermCode = -1;
      if (xmlNode != null)
      {
        // The literal T matches TermAttributeName.
        var Attr = xmlNode.Attributes["T"];
        if (Attr != null && Attr.Value != null && int.TryParse(Attr.Value.ToString(), out TermCode) && engine != null)
        {
          result = engine.TermFromCode(TermCode);
        }
      }
      return result;
    }
    private static Term_Tag GetTermTagFromXmlNode(System.Xml.XmlNode xmlNode, CAKEEngine engine)
    {
      Term_Tag result = null;
      var TermTagCode = -1;
      if (xmlNode != null)
      {
        var Attr = xmlNode.Attributes[TermTagAttributeName];
        if (Attr != null && Attr.Value != null && int.TryParse(Attr.Value.ToString(), out TermTagCode) && engine != null)
        {
          result = engine.Term_TagFromCode(TermTagCode);
        }
      }
      return result;
    }
    private static SemanticItem GetSemanticItemFromXmlNode(System.Xml.XmlNode xmlNode, CAKEEngine engine)
    {
      SemanticItem result = null;
      var SemanticItemCode = -1;
      if (xmlNode != null)
      {
        var Attr = xmlNode.Attributes[SemanticItemAttributeName];
        if (Attr != null && Attr.Value != null && int.TryParse(Attr.Value.ToString(), out SemanticItemCode) && engine != null)
        {
          result = engine.SemanticItemFromCode(SemanticItemCode);
        }
      }
      return result;
    }
    #endregion
    #endregion
  }
}
