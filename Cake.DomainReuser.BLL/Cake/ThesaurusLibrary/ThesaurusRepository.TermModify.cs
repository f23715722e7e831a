using System;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.ThesaurusLibrary
{
    public partial class ThesaurusRepository
    {
        /// <summary>
        /// The thesaurus editor's save of a term's name, notes and word data (the detail ribbon's term tab). Refused
        /// for a blank name, a term loaded from a library (resultTerm is the term) and a name another term of its tag
        /// has in its language (resultTerm is that term); a classification code another thesaurus term has throws
        /// ClassificationCodeAlreadyExistsInTheThesaususException. The tag changes only when one is given. An edit
        /// reached through a variant (isVariability) saves the original term it was given.
        /// </summary>
        public bool Term_Modify(Term term, string name, string classificationCode, string scopeNote, string historyNote, string sources,
            string accKey, string accAlias, string accShpCode, GenderKind gender, NumberKind number, bool allowChangeGender,
            bool allowChangeNumber, Role role, out Term resultTerm, string idiom1, string idiom2, string idiom3, string idiom4,
            Term_Tag kind, bool isVariability)
        {
            resultTerm = term;
            if (string.IsNullOrWhiteSpace(name) || !term.CanChangeElement_TakingIntoAccountLibrary())
            {
                return false;
            }
            Term_Tag newKind = kind ?? term.Kind;
            string normalizedName = CAKEEngine.NormalizeName(name);
            Term existing = AllTerms().Values.FirstOrDefault(t => t != term && t.Language == term.Language && t.Kind == newKind
                && t.NormalizedName == normalizedName);
            if (existing != null)
            {
                resultTerm = existing;
                return false;
            }
            if (!string.IsNullOrWhiteSpace(classificationCode))
            {
                Term sameCode = AllTerms().Values.FirstOrDefault(t => t != term
                    && string.Equals(t.ClassificationCode, classificationCode.Trim(), StringComparison.CurrentCultureIgnoreCase));
                if (sameCode != null)
                {
                    throw new ClassificationCodeAlreadyExistsInTheThesaususException(
                        string.Format("The classification code '{0}' is already the code of '{1}'.", classificationCode.Trim(), sameCode.Name));
                }
            }
            term.Name = name.Trim();
            term.Kind = newKind;
            term.ClassificationCode = classificationCode;
            term.ScopeNote = scopeNote;
            term.HistoryNote = historyNote;
            term.Sources = sources;
            term.Acc_Key = accKey;
            term.Acc_Alias = accAlias;
            term.Acc_ShpCode = accShpCode;
            term.Gender = gender;
            term.Number = number;
            term.AllowChangeGender = allowChangeGender;
            term.AllowChangeNumber = allowChangeNumber;
            term.Role = role;
            term.Idiom1 = idiom1;
            term.Idiom2 = idiom2;
            term.Idiom3 = idiom3;
            term.Idiom4 = idiom4;
            SubstitutesRepository.MarkModified(term);
            term.NotifyMySelfPropertyChanged();
            Refresh();
            return true;
        }
    }
}
