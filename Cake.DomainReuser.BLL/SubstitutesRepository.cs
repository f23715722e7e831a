using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's stemming substitutes: the stemming forms' lists (affix types, numbers, genders or persons),
    /// the checks of an edited substitute, insert, update and delete.
    /// </summary>
    public class SubstitutesRepository
    {
        public const string SuffixType = "S";
        public const string PrefixType = "P";

        private readonly CAKEEngine engine;

        public SubstitutesRepository(CAKEEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// Suffix ("S") and prefix ("P").
        /// </summary>
        public SubstitutesDataSet.AffixTypeDataTable GetAffixTypes()
        {
            SubstitutesDataSet.AffixTypeDataTable table = new SubstitutesDataSet.AffixTypeDataTable();
            table.AddAffixTypeRow(SuffixType, "Suffix");
            table.AddAffixTypeRow(PrefixType, "Prefix");
            return table;
        }

        public SubstitutesDataSet.AffixTypeDataTable GetAffixTypesForComboBox()
        {
            return GetAffixTypes();
        }

        /// <summary>
        /// The grammatical numbers (none, singular, plural) by their code.
        /// </summary>
        public SubstitutesDataSet.NumberDataTable GetNumberTypesForComboBox()
        {
            SubstitutesDataSet.NumberDataTable table = new SubstitutesDataSet.NumberDataTable();
            foreach (NumberKind number in Enum.GetValues(typeof(NumberKind)))
            {
                table.AddNumberRow((int)number, number.ToString());
            }
            return table;
        }

        /// <summary>
        /// The genders of a term (none, masculine, feminine, neuter) by their code.
        /// </summary>
        public SubstitutesDataSet.PersonDataTable GetGenderTypesForComboBox()
        {
            return GetPersonTypesForComboBox();
        }

        /// <summary>
        /// The genders or persons (none, masculine, feminine, neuter) by their code.
        /// </summary>
        public SubstitutesDataSet.PersonDataTable GetPersonTypesForComboBox()
        {
            SubstitutesDataSet.PersonDataTable table = new SubstitutesDataSet.PersonDataTable();
            foreach (GenderKind gender in Enum.GetValues(typeof(GenderKind)))
            {
                table.AddPersonRow((int)gender, gender.ToString());
            }
            return table;
        }

        /// <summary>
        /// The substitutes of the affix.
        /// </summary>
        public SubstitutesDataSet.SubstitutesDataTable GetSubstitutesForDataGridViewFromAffix(Affix affix)
        {
            SubstitutesDataSet.SubstitutesDataTable table = new SubstitutesDataSet.SubstitutesDataTable();
            if (affix != null)
            {
                foreach (Substitute substitute in affix.Substitutes(false))
                {
                    table.AddSubstitutesRow(substitute);
                }
            }
            return table;
        }

        /// <summary>
        /// Adds an empty substitute (of the rule and affix when given) that the editor then fills.
        /// </summary>
        public Substitute InsertBlankSubstitute(Rule rule, Affix affix)
        {
            return engine.AddSubstitute(string.Empty, affix, rule);
        }

        /// <summary>
        /// Whether the substitute may take these values: an affix (unless the engine tokenizes Japanese), and no
        /// other substitute with the same text, affix, rule and grammatical values.
        /// </summary>
        public bool ValidateSubstitutes(Substitute substitute, string text, Affix affix, Rule rule, bool complete, byte sourceGenderPerson,
            byte sourceNumber, byte targetGenderPerson, byte targetNumber)
        {
            if (affix == null && !engine.NeedsJapaneseTokenizer)
            {
                return false;
            }
            string trimmed = (text ?? string.Empty).Trim();
            return !engine.Substitutes.Values.Any(other => other != substitute && other.State != CAKEElementState.Deleted
                && string.Compare(other.Substitute ?? string.Empty, trimmed, StringComparison.CurrentCultureIgnoreCase) == 0
                && other.Affix == affix && other.Rule == rule && other.Complete == complete
                && other.Source_Gender_Person == sourceGenderPerson && other.Source_Number == sourceNumber
                && other.Target_Gender_Person == targetGenderPerson && other.Target_Number == targetNumber);
        }

        /// <summary>
        /// Writes the values into the substitute once they pass the checks.
        /// </summary>
        public bool UpdateSubstitutes(Substitute substitute, string text, Affix affix, Rule rule, bool complete, byte sourceGenderPerson,
            byte sourceNumber, byte targetGenderPerson, byte targetNumber)
        {
            if (substitute == null || !ValidateSubstitutes(substitute, text, affix, rule, complete, sourceGenderPerson, sourceNumber, targetGenderPerson, targetNumber))
            {
                return false;
            }
            substitute.Substitute = (text ?? string.Empty).Trim();
            substitute.Affix = affix;
            substitute.Rule = rule;
            substitute.Complete = complete;
            substitute.Source_Gender_Person = sourceGenderPerson;
            substitute.Source_Number = sourceNumber;
            substitute.Target_Gender_Person = targetGenderPerson;
            substitute.Target_Number = targetNumber;
            MarkModified(substitute);
            return true;
        }

        /// <summary>
        /// Whether the substitute can go: always, its exceptions go with it. The other substitutes that share
        /// its affix are handed back (none when it is the affix's only one).
        /// </summary>
        public bool ValidateDeleting(Substitute substitute, out List<Substitute> substitutesOfTheAffix)
        {
            substitutesOfTheAffix = substitute == null || substitute.Affix == null ? null
                : substitute.Affix.Substitutes(false).Where(other => other != substitute).ToList();
            if (substitutesOfTheAffix != null && substitutesOfTheAffix.Count == 0)
            {
                substitutesOfTheAffix = null;
            }
            return substitute != null;
        }

        /// <summary>
        /// Takes the substitute and its exceptions out of the engine.
        /// </summary>
        public bool DeleteSubstitute(Substitute substitute)
        {
            if (substitute == null || !engine.Substitutes.ContainsKey(substitute.InternalCode))
            {
                return false;
            }
            foreach (S_Exception exception in substitute.S_Exceptions())
            {
                engine.SubstituteExceptions.Remove(exception.InternalCode);
                exception.State = CAKEElementState.Deleted;
            }
            engine.Substitutes.Remove(substitute.InternalCode);
            substitute.State = CAKEElementState.Deleted;
            return true;
        }

        /// <summary>
        /// The name itself, or the first of "name (2)", "name (3)"... that isFree accepts (the names of the
        /// duplicates of affixes and rules).
        /// </summary>
        internal static string CopyName(string name, Func<string, bool> isFree)
        {
            string copyName = name;
            for (int copy = 2; !isFree(copyName); copy++)
            {
                copyName = name + " (" + copy + ")";
            }
            return copyName;
        }

        /// <summary>
        /// Adds a copy of the substitute under the given affix and rule (the duplicates of affixes and rules).
        /// </summary>
        internal static void CopySubstitute(CAKEEngine engine, Substitute substitute, Affix affix, Rule rule)
        {
            Substitute copy = engine.AddSubstitute(substitute.Substitute, affix, rule);
            copy.Complete = substitute.Complete;
            copy.Source_Number = substitute.Source_Number;
            copy.Source_Gender_Person = substitute.Source_Gender_Person;
            copy.Target_Number = substitute.Target_Number;
            copy.Target_Gender_Person = substitute.Target_Gender_Person;
        }

        /// <summary>
        /// An edited element counts as modified, unless it is new (not stored yet).
        /// </summary>
        internal static void MarkModified(CAKEElement element)
        {
            if (element.State != CAKEElementState.NEW)
            {
                element.State = CAKEElementState.Modified;
            }
        }
    }
}
