/*
 * Defines a Term subtype that forwards all construction to Term and overrides three properties:
 * the normalized name format and the translations in pivot and in working language. Each override
 * keeps its value in a private field of this class and raises a property-change notification on
 * every set. This keeps bindings up to date. Because it is a distinct type, converters such as the
 * synonym icon converter can test for it first and show it with its own icon.
 */
using System;
using System.Runtime.CompilerServices;
using Cake.Engine;

namespace KnowledgeManager.PL.Base
{
    public class AutoCreatedTerm : Term
  {
    /// <summary>
    /// Forwards every argument unchanged and in the same order to the matching Term constructor,
    /// adding no logic of its own.
    /// </summary>
    public AutoCreatedTerm(CAKEEngine Engine, string NormalizedTermName, Term_Tag Kind, Language TermLanguage, SemanticItem TheRSHP_Type = null, bool Synchronize = true, double LanguageImpact = 0, double DomainImpact = 0, string ScopeNote = null, string HistoryNote = null, string Sources = null, string ClassificationCode = null, string Idiom1 = null, string Idiom2 = null, string Idiom3 = null, string Idiom4 = null, bool BelongsToDomain = false, double RetrievalImpact = 0, double AdditionalImpact = 0, Role Role = null, byte Gender = 0, byte Number = 0,
            bool AllowChangeGender = false, bool AllowChangeNumber = false, long App_BaseCorpus = 0, long App_Domain = 0, double Pro_BaseCorpus = 0, double Pro_Domain = 0, bool IsCaseSensitive = false, bool ConsiderAccentsException = false,
            bool UseCustomCapitalization = false, string ScopeNoteBParam = null, int MCParam = 0, bool IsConsolidatedParam = false,
            string acc_aliasParam = null, string acc_keyParam = null, string acc_shpCodeParam = null, int DataBaseCode = 0) : base(Engine, NormalizedTermName, Kind, TermLanguage, TheRSHP_Type, Synchronize, LanguageImpact, DomainImpact, ScopeNote, HistoryNote,
                Sources, ClassificationCode, Idiom1, Idiom2, Idiom3, Idiom4, BelongsToDomain, RetrievalImpact, AdditionalImpact, Role, Gender, Number, AllowChangeGender, AllowChangeNumber, App_BaseCorpus, App_Domain, Pro_BaseCorpus, Pro_Domain, IsCaseSensitive, ConsiderAccentsException, UseCustomCapitalization,
                ScopeNoteBParam, MCParam, IsConsolidatedParam,
            acc_aliasParam, acc_keyParam, acc_shpCodeParam, DataBaseCode)
    {
    }

    public AutoCreatedTerm()
    {
    }

    /// <summary>
    /// Passes the engine and current language straight to the two-argument Term constructor.
    /// </summary>
    public AutoCreatedTerm(CAKEEngine theEngine, Language theCurrentLanguage) : base(theEngine, theCurrentLanguage)
    {
    }

    public static readonly Func<CAKEEngine, Language, AutoCreatedTerm> Factory;

    #region Fields

    /// <summary>
    /// Backing fields for the three overridden properties; the overrides read and write only these
    /// fields.
    /// </summary>
    private string _name;
    private Term _translationTerm;
    private Term _translationTermInWorking;

    #endregion

    /// <summary>
    /// Public wrapper so code outside the class can raise a change notification for any property
    /// name.
    /// </summary>
    public void RaisePropertyChanged(string input) => NotifyPropertyChanged(input);

    #region Properties

    public override string NormalizedNameFormat
    {
      get { return _name; }
      // Assigns first, then notifies, so listeners read the new value; the notification fires on
      // every set, even when the value is unchanged.
      set
      {
        _name = value;
        NotifyPropertyChanged(nameof(NormalizedNameFormat));
      }
    }

    public override Term TranslationInPivot
    {
      get { return _translationTerm; }
      set
      {
        _translationTerm = value;
        NotifyPropertyChanged(nameof(TranslationInPivot));
      }
    }

    public override Term TranslationInWorking
    {
      get { return _translationTermInWorking; }
      set
      {
        _translationTermInWorking = value;
        NotifyPropertyChanged(nameof(TranslationInWorking));
      }
    }

    #endregion
  }
}
