/*
 * Provides a panel of optimization actions over the thesaurus in the DataStore that Init hands to
 * the base control. The one action with code, wired to ttComplexInThesaurusButton, picks thesaurus
 * terms whose normalized name holds a space and an accented lowercase vowel. It strips the accents
 * and builds an Abc from each stripped and original name pair. ContainsAccents selects the terms
 * and RemoveAccents produces the new names, while AreSubstitutesEqual compares two Substitute
 * entries field by field. Init must run before any click, because the handler reads the engine and
 * vocabulary from the stored dataStore.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.TokenEditorComboBox;
using Cake.Utilities;
using Cake.DomainReuser.Configuration;
using KnowledgeManager.PL.Base;
using Cake.DomainReuser.Properties;
using System.Linq;

namespace Cake.DomainReuser.Configuration.OptimizationProcesses.OptimizationProcesses
{
    public partial class OptimizationProcesses : KnowledgeManagerBaseUserControl
    {
        public OptimizationProcesses() {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the base control's result unchanged; nothing is added on top of the base
        /// initialisation.
        /// </summary>
        public bool Init(DataStore dataStore)
        {
            bool bRetVal = base.Init(dataStore);
            

            return bRetVal;
        }

        private void okButton_Click(object sender, EventArgs e) {
           
        }

        private void removeAccentsButton_Click(object sender, EventArgs e) {
            
        }

        private void ttComplexInThesaurusButton_Click(object sender, EventArgs e) {
            try {
                // Only multiword names qualify, and they must also hold a lowercase accented
                // vowel: "canción popular" is picked, while "Árbol grande" is skipped because its
                // only accent is a capital.
                var terms = dataStore.Vocabulary.ThesaurusRepository.AllTerms().Values.Cast<Term>().Where(thesaurusTerm => thesaurusTerm.NormalizedName.Contains(' ') && ContainsAccents(thesaurusTerm.NormalizedName)).ToList();
                if(terms != null) {
                    
                    foreach (var term in terms) {
                        var newNormalizedName = RemoveAccents(term.NormalizedName);
                        // Each Abc gets the engine, the accent-free name as the first string and
                        // the original name as the second, for example "cancion popular" and
                        // "canción popular".
                        Abc abc = new Abc(dataStore.Engine, newNormalizedName, term.NormalizedName, 3, null, null, true, 0, true, string.Empty);
                    }
                }
                
            } catch(Exception ex) {
                // Any exception, from the query or from any construction, stops the loop at that
                // term and is only logged, so the click ends without showing an error.
                LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Returns true only when both arguments are non-null and agree on the Substitute text,
        /// Rule, Complete, both gender/person fields, both number fields and the set of non-deleted
        /// exception terms. Two nulls give false.
        /// </summary>
        private bool AreSubstitutesEqual(Substitute affixSubstitute, Substitute otherAffixSubstitute) {
            bool retVal = false;

            if (affixSubstitute != null && otherAffixSubstitute != null) {

                var aux_Exceptions = affixSubstitute.S_Exceptions();
                var other_Exceptions = otherAffixSubstitute.S_Exceptions();
                // Exceptions in the Deleted state are dropped and a null list counts as empty, so
                // a substitute with no exceptions equals one whose exceptions are all deleted.
                if (aux_Exceptions != null) {
                    aux_Exceptions = aux_Exceptions.Cast<S_Exception>().Where(ex => ex.State != Cake.Engine.Enums.CAKEElementState.Deleted).ToList();
                }
                if (other_Exceptions != null) {
                    other_Exceptions = other_Exceptions.Cast<S_Exception>().Where(ex => ex.State != Cake.Engine.Enums.CAKEElementState.Deleted).ToList();
                }
                if (aux_Exceptions == null) {
                    aux_Exceptions = new List<S_Exception>();
                }
                if (other_Exceptions == null) {
                    other_Exceptions = new List<S_Exception>();
                }

                var affixSubtituteExceptionTerms = aux_Exceptions.Select(s_ex => s_ex.Term).ToList();
                var otherAffixSubstituteExceptionTerms = other_Exceptions.Select(s_ex => s_ex.Term).ToList();

                if (affixSubtituteExceptionTerms == null) {
                    affixSubtituteExceptionTerms = new List<Term>();
                }
                if (otherAffixSubstituteExceptionTerms == null) {
                    otherAffixSubstituteExceptionTerms = new List<Term>();
                }

                // The Substitute text is compared ignoring case, so "Ción" matches "ción".
                // Exception terms are checked by count and by containment in both directions, so
                // order does not matter: [A, B] equals [B, A].
                retVal = string.Compare(affixSubstitute.Substitute, otherAffixSubstitute.Substitute, true) == 0 &&
                        affixSubstitute.Rule == otherAffixSubstitute.Rule &&
                        affixSubstitute.Complete == otherAffixSubstitute.Complete &&
                        affixSubstitute.Source_Gender_Person == otherAffixSubstitute.Source_Gender_Person &&
                        affixSubstitute.Source_Number == otherAffixSubstitute.Source_Number &&
                        affixSubstitute.Target_Gender_Person == otherAffixSubstitute.Target_Gender_Person &&
                        affixSubstitute.Target_Number == otherAffixSubstitute.Target_Number &&
                        affixSubtituteExceptionTerms.Count == otherAffixSubstituteExceptionTerms.Count &&
                        affixSubtituteExceptionTerms.All(term => otherAffixSubstituteExceptionTerms.Contains(term)) &&
                        otherAffixSubstituteExceptionTerms.All(term => affixSubtituteExceptionTerms.Contains(term));

            }
            return retVal;
        }

        /// <summary>
        /// Maps á é í ó ú ï ü and their capitals to plain vowels and leaves every other character,
        /// such as ñ, unchanged. Null, empty or whitespace input is returned as is.
        /// </summary>
        private static string RemoveAccents(string text)
        {
            if (!string.IsNullOrWhiteSpace(text)) {
                text = text.Replace("á", "a").Replace("é", "e").Replace("í", "i").Replace("ó", "o").Replace("ú", "u").Replace("ï", "i").Replace("ü", "u");
                text = text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ï", "I").Replace("Ü", "U");
            }
            return text;
        }

        /// <summary>
        /// Only the lowercase forms are checked, so "ÁRBOL" gives false. Null or whitespace input
        /// also gives false.
        /// </summary>
        private static bool ContainsAccents(string text) {
            return !string.IsNullOrWhiteSpace(text) && (text.Contains("á") || text.Contains("é") || text.Contains("í") || text.Contains("ó") || text.Contains("ú") || text.Contains("ï") || text.Contains("ü"));
        }
    }
}
