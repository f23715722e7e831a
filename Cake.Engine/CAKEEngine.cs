/*
 * Holds one repository's knowledge in memory as dictionaries keyed by internal code, and answers
 * lookups over them. The constructor seeds seven languages, the root word types, the generic
 * number term and three relationship types. All of them are numbered by the single counter behind
 * NextCode, so every element gets a unique code in creation order. The Add methods build elements
 * with the next code and file them. Lookups scan by normalized name, JC or code. The SCM methods
 * walk head terms, parents and TermRelations to compare terms, and RemoveAccents supports
 * accent-blind name matching.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// The knowledge engine: the terms, word types (Term_Tag), semantic items, patterns and
    /// tokenization rules (Abc) of one repository, held in memory and looked up by code, by JC
    /// (fixed code) or by name.
    /// </summary>
    public partial class CAKEEngine
    {
        /// <summary>
        /// These are the fixed JCs of the root word types. They are passed to AddTerm_Tag in the
        /// constructor and found again through Term_TagFromJC, independently of the internal codes.
        /// </summary>
        public const int NounTypeJC = 1;
        public const int VerbTypeJC = 2;
        public const int StopWordTypeJC = 3;
        public const int NumberTypeJC = 4;
        public const int Unclassified_NounTypeJC = 5;

        /// <summary>
        /// One counter is shared by every element kind. It starts at 1 and only grows, so no two
        /// elements of an engine share a code.
        /// </summary>
        private int nextCode = 1;

        /// <summary>
        /// An empty engine with the languages, the root word types (noun, verb, stop word, number,
        /// unclassified noun), the generic number term and the association relationship types.
        /// </summary>
        public CAKEEngine()
        {
            Terms = new CakeIntegerDictionary<Term>();
            Term_Tags = new CakeIntegerDictionary<Term_Tag>();
            Semantics = new CakeIntegerDictionary<SemanticItem>();
            Patterns = new CakeIntegerDictionary<Pattern>();
            Pattern_Groups = new CakeIntegerDictionary<Pattern_Group>();
            Abcs = new CakeIntegerDictionary<Abc>();
            ClarifierRules = new CakeIntegerDictionary<ClarifierRule>();
            Languages = new CakeIntegerDictionary<Language>();
            TermRelations = new List<Tuple<Term, Term, SemanticItem>>();

            // The languages are added first and so take codes 1 to 7, with English as 1.
            EnglishLanguage = AddLanguage(1, "English");
            EspanyolLanguage = AddLanguage(2, "Español");
            FrancaisLanguage = AddLanguage(3, "Français");
            DeutchLanguage = AddLanguage(4, "Deutsch");
            ItalianoLanguage = AddLanguage(5, "Italiano");
            SvenskaLanguage = AddLanguage(6, "Svenska");
            JapaneseLanguage = AddLanguage(7, "Japanese");
            // This must come before AddTerm below, because a new term takes the working language.
            // Here that makes the generic number term English.
            WorkingLanguage = EnglishLanguage;

            // The word types take codes 8 to 12. Noun must exist before Unclassified noun, which
            // names it as its parent.
            NounType = AddTerm_Tag("Noun", null, NounTypeJC);
            VerbType = AddTerm_Tag("Verb", null, VerbTypeJC);
            VerbType.IsVerb = true;
            StopWordType = AddTerm_Tag("Stop word", null, StopWordTypeJC);
            NumberType = AddTerm_Tag("Number", null, NumberTypeJC);
            NumberType.IsNumber = true;
            Unclassified_NounType = AddTerm_Tag("Unclassified noun", NounType, Unclassified_NounTypeJC);

            // The generic number term gets code 13 and the Number type.
            GenericNumberTerm = AddTerm("#number#", NumberType);

            Semantics_AssociationType = AddSemanticItem("Association", null);
            // Only the association type is marked symmetrical; the other two keep whatever default
            // SemanticItem gives them.
            Semantics_AssociationType.IsSymmetrical = true;
            Semantics_LinguisticRSHP = AddSemanticItem("Linguistic relationship", null);
            Semantics_GeneralizationSpecialization = AddSemanticItem("Generalization", null);
        }

        public bool Log { get; set; }

        public CakeIntegerDictionary<Term> Terms { get; private set; }

        public CakeIntegerDictionary<Term_Tag> Term_Tags { get; private set; }

        public CakeIntegerDictionary<SemanticItem> Semantics { get; private set; }

        public CakeIntegerDictionary<Pattern> Patterns { get; private set; }

        public CakeIntegerDictionary<Pattern_Group> Pattern_Groups { get; private set; }

        public CakeIntegerDictionary<Abc> Abcs { get; private set; }

        public CakeIntegerDictionary<ClarifierRule> ClarifierRules { get; private set; }

        public CakeIntegerDictionary<Language> Languages { get; private set; }

        /// <summary>
        /// Typed links between terms (ascendant, descendant, relationship type), e.g. "car" has
        /// part "wheel".
        /// </summary>
        public List<Tuple<Term, Term, SemanticItem>> TermRelations { get; private set; }

        #region Languages

        public Language WorkingLanguage { get; set; }

        public Language EnglishLanguage { get; private set; }

        public Language EspanyolLanguage { get; private set; }

        public Language FrancaisLanguage { get; private set; }

        public Language DeutchLanguage { get; private set; }

        public Language ItalianoLanguage { get; private set; }

        public Language SvenskaLanguage { get; private set; }

        public Language JapaneseLanguage { get; private set; }

        public bool NeedsJapaneseTokenizer
        {
            // The test compares JCs rather than objects. JapaneseLanguage is always set by the
            // constructor, so only WorkingLanguage needs the null check.
            get { return WorkingLanguage != null && WorkingLanguage.JC == JapaneseLanguage.JC; }
        }

        #endregion

        #region Well known elements

        public Term_Tag NounType { get; private set; }

        public Term_Tag VerbType { get; private set; }

        public Term_Tag StopWordType { get; private set; }

        public Term_Tag NumberType { get; private set; }

        public Term_Tag Unclassified_NounType { get; private set; }

        /// <summary>
        /// The single term that stands for every number when numbers are indexed alike.
        /// </summary>
        public Term GenericNumberTerm { get; private set; }

        public SemanticItem Semantics_AssociationType { get; private set; }

        public SemanticItem Semantics_LinguisticRSHP { get; private set; }

        /// <summary>
        /// The stemming rule that stands for a word taken in its native (infinitive) form; null when the engine has none.
        /// </summary>
        public Rule NativeNormalizationRule { get; set; }

        #endregion

        #region Building the engine in memory

        private int NextCode()
        {
            // Post-increment returns the current value and then advances it: the first call gives
            // 1, the next 2.
            return nextCode++;
        }

        private Language AddLanguage(int JC, string Name)
        {
            Language language = new Language(this, NextCode(), JC, Name);
            Languages.Add(language.InternalCode, language);
            return language;
        }

        public Term_Tag AddTerm_Tag(string Description, Term_Tag Parent, int JC)
        {
            // Every new tag gets the same fixed flags and zeros besides its description, parent,
            // code and JC. Callers set flags such as IsVerb or IsNumber afterwards, as the
            // constructor does.
            Term_Tag tag = new Term_Tag(this, Description, Parent, false, string.Empty, NextCode(), 0, 0, 0, 0, false, false, JC, false, 0);
            Term_Tags.Add(tag.InternalCode, tag);
            return tag;
        }

        public Term AddTerm(string Name, Term_Tag Kind)
        {
            // The term takes the working language current at creation. Changing WorkingLanguage
            // later does not move terms already made.
            Term term = new Term(this, NextCode(), Name, Kind, WorkingLanguage);
            Terms.Add(term.InternalCode, term);
            return term;
        }

        public SemanticItem AddSemanticItem(string Name, SemanticItem Parent)
        {
            SemanticItem item = new SemanticItem(this, NextCode(), Name, Parent);
            Semantics.Add(item.InternalCode, item);
            return item;
        }

        public Pattern AddPattern(string Description)
        {
            Pattern pattern = new Pattern(this, NextCode(), Description);
            Patterns.Add(pattern.InternalCode, pattern);
            return pattern;
        }

        public Abc AddAbc(string A, string B, int C, string RegularExpression, string Description)
        {
            Abc abc = new Abc(this, NextCode(), A, B, C, RegularExpression, Description, false);
            Abcs.Add(abc.InternalCode, abc);
            return abc;
        }

        public ClarifierRule AddClarifierRule(string Name)
        {
            ClarifierRule rule = new ClarifierRule(this, NextCode(), Name);
            ClarifierRules.Add(rule.InternalCode, rule);
            return rule;
        }

        public void AddTermRelation(Term Ascendant, Term Descendant, SemanticItem RSHP_Type)
        {
            // There is no duplicate check, so the same link added twice is stored twice. The list
            // order is the order in which the SCM search scans links.
            TermRelations.Add(Tuple.Create(Ascendant, Descendant, RSHP_Type));
        }

        #endregion

        #region Lookups

        /// <summary>
        /// The name as terms are compared: trimmed, lower case, single spaced.
        /// </summary>
        public static string NormalizeName(string Name)
        {
            if (Name == null)
            {
                return null;
            }
            // Only spaces and tabs separate words; other whitespace such as a newline stays inside
            // a word. For example, "  Big\tRed  Car " becomes "big red car".
            return string.Join(" ", Name.Trim().ToLowerInvariant().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// The terms whose normalized name is the given name; empty when there is none.
        /// AllLanguages takes terms of every language, not only the working one; IgnoreAccents
        /// compares names without their accents.
        /// </summary>
        public CakeIntegerDictionary<Term> Term(string Name, bool AllLanguages, bool IgnoreAccents)
        {
            CakeIntegerDictionary<Term> result = new CakeIntegerDictionary<Term>();
            // A null name yields an empty result without scanning.
            string key = NormalizeName(Name);
            if (key != null)
            {
                if (IgnoreAccents)
                {
                    // Both sides lose their accents, so "cafe" matches a term named "café".
                    key = RemoveAccents(key);
                }
                foreach (Term term in Terms.Values)
                {
                    // Terms in the Deleted or REMOVED state are never returned.
                    if (term.State == CAKEElementState.Deleted || term.State == CAKEElementState.REMOVED)
                    {
                        continue;
                    }
                    // The language filter applies only when both the term's language and the
                    // working language are set. A term with no language always passes.
                    if (!AllLanguages && term.Language != null && WorkingLanguage != null && term.Language != WorkingLanguage)
                    {
                        continue;
                    }
                    string name = IgnoreAccents ? RemoveAccents(term.NormalizedName) : term.NormalizedName;
                    if (name == key)
                    {
                        result.Add(term.InternalCode, term);
                    }
                }
            }
            return result;
        }

        public bool get_ExistATerm(string Name)
        {
            // This looks only in the working language and ignores accents.
            return Term(Name, false, true).Count > 0;
        }

        public Term TermFromCode(int InternalCode)
        {
            Term result;
            Terms.TryGetValue(InternalCode, out result);
            return result;
        }

        public Term_Tag Term_TagFromCode(int InternalCode)
        {
            Term_Tag result;
            Term_Tags.TryGetValue(InternalCode, out result);
            return result;
        }

        public Term_Tag Term_TagFromJC(int JC)
        {
            // This is a linear scan that returns the first tag with that JC, whatever its state;
            // it gives null when there is none.
            return Term_Tags.Values.FirstOrDefault(t => t.JC == JC);
        }

        public SemanticItem SemanticItemFromCode(int InternalCode)
        {
            SemanticItem result;
            Semantics.TryGetValue(InternalCode, out result);
            return result;
        }

        /// <summary>
        /// The word types that have no parent.
        /// </summary>
        public CakeIntegerDictionary<Term_Tag> RootTerm_Tags()
        {
            CakeIntegerDictionary<Term_Tag> result = new CakeIntegerDictionary<Term_Tag>();
            foreach (Term_Tag tag in Term_Tags.Values)
            {
                // Only the Deleted state is skipped here, and every parentless tag, built-in or
                // added later, is included.
                if (tag.Parent == null && tag.State != CAKEElementState.Deleted)
                {
                    result.Add(tag.InternalCode, tag);
                }
            }
            return result;
        }

        /// <summary>
        /// The terms that have the cluster, or one of its descendants, among their clusters.
        /// </summary>
        public CakeIntegerDictionary<Term> get_TermsByCluster(SemanticItem Cluster)
        {
            CakeIntegerDictionary<Term> result = new CakeIntegerDictionary<Term>();
            if (Cluster != null)
            {
                foreach (Term term in Terms.Values)
                {
                    // A null Clusters list skips the term. Terms are not filtered by state here.
                    if (term.Clusters != null && term.Clusters.Any(c => c.IsSemanticItemWithinMyAncestors(Cluster)))
                    {
                        result.Add(term.InternalCode, term);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The term with that name and word type; when there is none, a new term is created with
        /// that name, type, language and cluster.
        /// </summary>
        public Term GetLoadOrCreateTerm(string Name, Term_Tag Kind, Language Language, SemanticItem Cluster)
        {
            // The match is on exact, accent-sensitive normalized names in the working language. A
            // null Kind accepts any type, and the first match wins. The Language argument plays no
            // part in this lookup; it is used only when a term is created.
            Term result = Term(Name, false, false).Values.FirstOrDefault(t => Kind == null || t.Kind == Kind);
            // A null or blank name returns null and creates nothing.
            if (result == null && !string.IsNullOrWhiteSpace(Name))
            {
                // The new term takes the given language, or the working language when none is
                // given. The cluster is attached before the term is filed.
                result = new Term(this, NextCode(), Name, Kind, Language ?? WorkingLanguage);
                if (Cluster != null)
                {
                    result.AddCluster(Cluster);
                }
                Terms.Add(result.InternalCode, result);
            }
            return result;
        }

        #endregion

        #region Term hierarchy (SCM)

        /// <summary>
        /// True when both are the same term or synonyms of one head term.
        /// </summary>
        public bool SCM_AreTermsEquivalent(Term Term1, Term Term2)
        {
            if (Term1 == null || Term2 == null)
            {
                return false;
            }
            if (Term1 == Term2)
            {
                return true;
            }
            // Each set holds the term itself plus its head terms, so an overlap means a shared
            // head or one term being the other's head. For example, "auto" with head "car" against
            // "car" gives {auto, car} ∩ {car}, which is not empty, so the result is true.
            HashSet<Term> heads1 = new HashSet<Term>(Term1.HeadTerms) { Term1 };
            HashSet<Term> heads2 = new HashSet<Term>(Term2.HeadTerms) { Term2 };
            return heads1.Overlaps(heads2);
        }

        /// <summary>
        /// True when Parent is Child's parent, grandparent, and so on.
        /// </summary>
        public bool SCM_AreTermsParentAndChildAtAnyLevel(Term Parent, Term Child)
        {
            if (Parent == null || Child == null)
            {
                return false;
            }
            HashSet<Term> visited = new HashSet<Term>();
            // This is a depth-first walk upward from the child's own parents, so the child counts
            // only if it is reachable as its own ancestor. The visited set stops cycles in the
            // parent links from looping forever.
            Stack<Term> pending = new Stack<Term>(Child.Parents);
            while (pending.Count > 0)
            {
                Term current = pending.Pop();
                if (current == Parent)
                {
                    return true;
                }
                if (visited.Add(current))
                {
                    foreach (Term next in current.Parents)
                    {
                        pending.Push(next);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when Descendant is reached from Ascendant through links of the relationship type
        /// (or its sub-types), within maxTreeLevelsToCompare levels. IncludeAscendant also accepts
        /// the ascendant itself; propagateSynonyms also follows the head terms of Descendant.
        /// </summary>
        public bool SCM_AscendantIncludesTermAsDescendantForAParticularRSHP_Type(Term Ascendant, Term Descendant, SemanticItem RSHP_Type, bool IncludeAscendant, int maxTreeLevelsToCompare, bool propagateSynonyms)
        {
            if (Ascendant == null || Descendant == null)
            {
                return false;
            }
            // With propagateSynonyms, reaching any head term of Descendant also counts as a match.
            HashSet<Term> targets = new HashSet<Term> { Descendant };
            if (propagateSynonyms)
            {
                targets.UnionWith(Descendant.HeadTerms);
            }
            if (IncludeAscendant && targets.Contains(Ascendant))
            {
                return true;
            }

            // The search runs breadth-first, one level per pass. With maxTreeLevelsToCompare set
            // to 1, only Ascendant's direct links are checked. At 0 or less, nothing beyond the
            // IncludeAscendant test is checked. Visited terms are never queued again, so cycles
            // end the search.
            HashSet<Term> visited = new HashSet<Term> { Ascendant };
            List<Term> level = new List<Term> { Ascendant };
            for (int depth = 0; depth < maxTreeLevelsToCompare && level.Count > 0; depth++)
            {
                List<Term> next = new List<Term>();
                foreach (Term current in level)
                {
                    // Every term on a level scans the whole TermRelations list, so the cost grows
                    // with terms times links.
                    foreach (Tuple<Term, Term, SemanticItem> link in TermRelations)
                    {
                        // A null RSHP_Type accepts every link. Otherwise the link's type must have
                        // RSHP_Type among its ancestors, and links with no type are skipped.
                        if (link.Item1 == current && (RSHP_Type == null || (link.Item3 != null && link.Item3.IsSemanticItemWithinMyAncestors(RSHP_Type))))
                        {
                            if (targets.Contains(link.Item2))
                            {
                                return true;
                            }
                            if (visited.Add(link.Item2))
                            {
                                next.Add(link.Item2);
                            }
                        }
                    }
                }
                level = next;
            }
            return false;
        }

        #endregion

        #region Accents

        public bool HasAccents(string Text)
        {
            // The text counts as accented exactly when stripping accents changes it.
            return Text != null && RemoveAccents(Text) != Text;
        }

        public string RemoveAccents(string Text)
        {
            if (Text == null)
            {
                return null;
            }
            // FormD splits a letter like é into e plus a combining mark. The marks are dropped,
            // and FormC recomposes what remains, so "Café" becomes "Cafe". Letters with no
            // decomposition, such as ø, are kept as they are.
            string decomposed = Text.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder(decomposed.Length);
            foreach (char c in decomposed)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        #endregion
    }
}
