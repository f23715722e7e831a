using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    /// <summary>
    /// A term of the central repository: its normalized name, word type (name, KM code, whether a noun
    /// type) and language (name, KM code).
    /// </summary>
    public class TermInfo
    {
        public TermInfo(string NormalizedName, bool TermTagIsNounType, string TermTag, int TermTagJC, string WordLanguage, int LanguageJC)
        {
            this.NormalizedName = NormalizedName;
            this.TermTagIsNounType = TermTagIsNounType;
            this.TermTag = TermTag;
            this.TermTagJC = TermTagJC;
            this.WordLanguage = WordLanguage;
            this.LanguageJC = LanguageJC;
        }

        public string NormalizedName { get; private set; }

        public bool TermTagIsNounType { get; private set; }

        public string TermTag { get; private set; }

        public int TermTagJC { get; private set; }

        public string WordLanguage { get; private set; }

        public int LanguageJC { get; private set; }

        internal bool Names(Term term)
        {
            return term != null && string.Equals(term.Name, NormalizedName, StringComparison.OrdinalIgnoreCase)
                && (term.Language == null || term.Language.JC == LanguageJC);
        }
    }

    /// <summary>
    /// One element an import changes (or would change): its kind, its name and what is done with it.
    /// </summary>
    public class VerboseAtElementLevel
    {
        public VerboseAtElementLevel(string ElementType, string ElementName, string Action, string Language)
        {
            this.ElementType = ElementType;
            this.ElementName = ElementName;
            this.Action = Action;
            this.Language = Language;
        }

        public string ElementType { get; private set; }

        public string ElementName { get; private set; }

        public string Action { get; private set; }

        public string Language { get; private set; }
    }

    public partial class CAKEEngine
    {
        public const string ImolaImportAdded = "Added";

        public const string ImolaImportDeleted = "Deleted";

        /// <summary>
        /// Brings the engine's terms in line with the central repository's (its latest update loaded into
        /// centralEngine): the terms only the central engine has are added and the terms only this one has are
        /// deleted, except those the quality checkers rejected (rejectedToAdd, rejectedToDelete). With onlySimulate
        /// nothing is changed. The changes (or those that would be made), by language.
        /// </summary>
        public Dictionary<Language, List<VerboseAtElementLevel>> Imola_ImportEntitiesFromCentral(CAKEEngine centralEngine, List<TermInfo> rejectedToAdd,
            List<TermInfo> rejectedToDelete, bool onlySimulate)
        {
            Dictionary<Language, List<VerboseAtElementLevel>> changes = new Dictionary<Language, List<VerboseAtElementLevel>>();
            if (centralEngine == null)
            {
                return changes;
            }
            rejectedToAdd = rejectedToAdd ?? new List<TermInfo>();
            rejectedToDelete = rejectedToDelete ?? new List<TermInfo>();

            foreach (Term central in centralEngine.Terms.Values.ToList())
            {
                if (SameTerm(central) == null && !rejectedToAdd.Any(info => info.Names(central)))
                {
                    Language language = central.Language != null ? GetLanguageFromOtherEngine_Smart(central.Language) : WorkingLanguage;
                    if (!onlySimulate)
                    {
                        Term_Tag kind = central.Kind != null ? Term_TagFromJC(central.Kind.JC) ?? NounType : NounType;
                        GetLoadOrCreateTerm(central.Name, kind, language, null);
                    }
                    Note(changes, language, new VerboseAtElementLevel("Term", central.Name, ImolaImportAdded, language != null ? language.Name : null));
                }
            }
            foreach (Term local in Terms.Values.ToList())
            {
                if (centralEngine.SameTerm(local) == null && !rejectedToDelete.Any(info => info.Names(local)))
                {
                    if (onlySimulate || local.Delete())
                    {
                        Note(changes, local.Language, new VerboseAtElementLevel("Term", local.Name, ImolaImportDeleted, local.Language != null ? local.Language.Name : null));
                    }
                }
            }
            return changes;
        }

        private Term SameTerm(Term other)
        {
            return Terms.Values.FirstOrDefault(t => string.Equals(t.Name, other.Name, StringComparison.OrdinalIgnoreCase)
                && (t.Language == null || other.Language == null || t.Language.JC == other.Language.JC));
        }

        private void Note(Dictionary<Language, List<VerboseAtElementLevel>> changes, Language language, VerboseAtElementLevel change)
        {
            Language key = language ?? WorkingLanguage;
            if (key == null)
            {
                return;
            }
            List<VerboseAtElementLevel> list;
            if (!changes.TryGetValue(key, out list))
            {
                list = new List<VerboseAtElementLevel>();
                changes.Add(key, list);
            }
            list.Add(change);
        }
    }
}
