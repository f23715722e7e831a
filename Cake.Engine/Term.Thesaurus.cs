using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Term : INotifyPropertyChanged
    {
        /// <summary>
        /// A term not yet in any engine (a grid's placeholder for a new row).
        /// </summary>
        public Term()
        {
            Parents = new List<Term>();
            HeadTerms = new List<Term>();
        }

        /// <summary>
        /// A new, unnamed term of that engine and language; the engine does not hold it until it is saved.
        /// </summary>
        public Term(CAKEEngine theEngine, Language theCurrentLanguage)
            : this()
        {
            Engine = theEngine;
            Language = theCurrentLanguage;
        }

        /// <summary>
        /// A new term with its data. It takes the database code when one is given, else the engine's next code;
        /// without a language it takes the engine's working language. With Synchronize the engine holds it at once.
        /// </summary>
        public Term(CAKEEngine Engine, string NormalizedTermName, Term_Tag Kind, Language TermLanguage, SemanticItem TheRSHP_Type = null, bool Synchronize = true, double LanguageImpact = 0, double DomainImpact = 0, string ScopeNote = null, string HistoryNote = null, string Sources = null, string ClassificationCode = null, string Idiom1 = null, string Idiom2 = null, string Idiom3 = null, string Idiom4 = null, bool BelongsToDomain = false, double RetrievalImpact = 0, double AdditionalImpact = 0, Role Role = null, byte Gender = 0, byte Number = 0,
            bool AllowChangeGender = false, bool AllowChangeNumber = false, long App_BaseCorpus = 0, long App_Domain = 0, double Pro_BaseCorpus = 0, double Pro_Domain = 0, bool IsCaseSensitive = false, bool ConsiderAccentsException = false,
            bool UseCustomCapitalization = false, string ScopeNoteBParam = null, int MCParam = 0, bool IsConsolidatedParam = false,
            string acc_aliasParam = null, string acc_keyParam = null, string acc_shpCodeParam = null, int DataBaseCode = 0)
            : this(Engine, DataBaseCode != 0 ? DataBaseCode : Engine.NewElementCode(), NormalizedTermName, Kind, TermLanguage ?? Engine.WorkingLanguage)
        {
            this.RSHP_Type = TheRSHP_Type;
            this.LanguageImpact = LanguageImpact;
            this.DomainImpact = DomainImpact;
            this.ScopeNote = ScopeNote;
            this.HistoryNote = HistoryNote;
            this.Sources = Sources;
            this.ClassificationCode = ClassificationCode;
            this.Idiom1 = Idiom1;
            this.Idiom2 = Idiom2;
            this.Idiom3 = Idiom3;
            this.Idiom4 = Idiom4;
            this.BelongsToDomain = BelongsToDomain;
            this.RetrievalImpact = RetrievalImpact;
            this.AdditionalImpact = AdditionalImpact;
            this.Role = Role;
            this.Gender = (GenderKind)Gender;
            this.Number = (NumberKind)Number;
            this.AllowChangeGender = AllowChangeGender;
            this.AllowChangeNumber = AllowChangeNumber;
            this.App_BaseCorpus = App_BaseCorpus;
            this.App_Domain = App_Domain;
            this.Pro_BaseCorpus = Pro_BaseCorpus;
            this.Pro_Domain = Pro_Domain;
            this.IsCaseSensitive = IsCaseSensitive;
            this.AccentsException = ConsiderAccentsException;
            this.CustomCapitalization = UseCustomCapitalization;
            this.ScopeNoteB = ScopeNoteBParam;
            this.MC = MCParam;
            this.IsConsolidated = IsConsolidatedParam;
            this.Acc_Alias = acc_aliasParam;
            this.Acc_Key = acc_keyParam;
            this.Acc_ShpCode = acc_shpCodeParam;
            if (Synchronize)
            {
                Engine.Terms.Add(InternalCode, this);
            }
        }

        private HashSet<Term> translations;

        /// <summary>
        /// The term and its translations: one set that all of them share, at most one term per language.
        /// </summary>
        internal HashSet<Term> Translations
        {
            get { return translations ?? (translations = new HashSet<Term> { this }); }
            set { translations = value; }
        }

        /// <summary>
        /// The term's translation in that language; null when it has none.
        /// </summary>
        public Term GetTranslationTerm(Language language)
        {
            return Translations.FirstOrDefault(term => term != this && term.Language == language);
        }

        /// <summary>
        /// The term stops being a translation of the others.
        /// </summary>
        internal void LeaveTranslations()
        {
            Translations.Remove(this);
            translations = null;
        }

        /// <summary>
        /// Whether the term is in the engine's pivot language.
        /// </summary>
        public bool IsPivotLanguage()
        {
            return Engine != null && Language == Engine.PivotLanguage;
        }

        /// <summary>
        /// Tells the views bound to the term that all of it may have changed.
        /// </summary>
        public void NotifyMySelfPropertyChanged()
        {
            NotifyPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Takes the term out of the engine, and out of the translations it had. Refused (false) for the generic
        /// number term, and for a term still in use: in the domain's semantic model, a pattern slot's
        /// restriction, or the head term of a synonym.
        /// </summary>
        public bool Delete()
        {
            if (Engine == null || this == Engine.GenericNumberTerm || BelongsToSCM
                || Engine.Patterns.Values.Any(pattern => pattern.Pattern_SLOTs.Any(slot => slot.TermRestriction == this))
                || Engine.Terms.Values.Any(term => term.HeadTerms.Contains(this)))
            {
                return false;
            }
            LeaveTranslations();
            Engine.Terms.Remove(InternalCode);
            State = CAKEElementState.Deleted;
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The term's translation in the engine's pivot language, and in its working language (the grids' columns).
        /// </summary>
        public virtual Term TranslationInPivot { get; set; }

        public virtual Term TranslationInWorking { get; set; }

        /// <summary>
        /// Whether the term is a synonym: of a term of that language, or of any term with no language given.
        /// </summary>
        public bool get_IsSynonym(Language language)
        {
            return language == null ? IsSynonym : HeadTerms.Any(head => head.Language == language);
        }

        /// <summary>
        /// Whether the term stands for a variant of another term (a feature model's variability term): it has a
        /// variability parent.
        /// </summary>
        public bool IsVariabilityTerm
        {
            get { return OriginalTermOfVariability != null; }
        }

        /// <summary>
        /// The term this one is a variant of; null for an ordinary term.
        /// </summary>
        public Term OriginalTermOfVariability { get; set; }

        public double LanguageImpact { get; set; }

        public double DomainImpact { get; set; }

        public double RetrievalImpact { get; set; }

        public double AdditionalImpact { get; set; }

        /// <summary>
        /// The term's names in the four idioms of an IMOLA repository.
        /// </summary>
        public string Idiom1 { get; set; }

        public string Idiom2 { get; set; }

        public string Idiom3 { get; set; }

        public string Idiom4 { get; set; }

        public Role Role { get; set; }

        /// <summary>
        /// The term's statistics in the domain corpus: its appearances and probability, and its probability in
        /// the base corpus.
        /// </summary>
        public long App_Domain { get; set; }

        public double Pro_BaseCorpus { get; set; }

        public double Pro_Domain { get; set; }

        public bool IsCaseSensitive { get; set; }

        /// <summary>
        /// The term keeps its accents when texts are compared (accents are ignored otherwise).
        /// </summary>
        public bool AccentsException { get; set; }

        /// <summary>
        /// The term keeps the capitals it was written with.
        /// </summary>
        public bool CustomCapitalization { get; set; }

        public string ScopeNoteB { get; set; }

        public int MC { get; set; }

        public bool IsConsolidated { get; set; }

        /// <summary>
        /// The term's alias, key and shape code in an ACC model.
        /// </summary>
        public string Acc_Alias { get; set; }

        public string Acc_Key { get; set; }

        public string Acc_ShpCode { get; set; }
    }
}
