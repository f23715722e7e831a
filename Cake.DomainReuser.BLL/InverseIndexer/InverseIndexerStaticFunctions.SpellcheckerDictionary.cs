using System;
using System.IO;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;

namespace Cake.DomainReuser.BLL.InverseIndexer
{
    public static partial class InverseIndexerStaticFunctions
    {
        /// <summary>
        /// Writes the vocabulary's words (the names of the engine's live terms in its working language, each once) as
        /// the spell checker's dictionary of the indexing configuration: cakedictionary_[configuration].txt in the
        /// spell checker's folder of the user's application data. False, with the reason in errorMessage, when it
        /// cannot be written.
        /// </summary>
        public static bool SaveConjugatedWordsFromVocabularyInSpellcheckerDictionary(CAKEEngine engine, IndexerConfiguration indexConfiguration, ref string errorMessage)
        {
            try
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Knowledge Manager", "Spellchecker");
                Directory.CreateDirectory(folder);
                string name = string.Join("_", (indexConfiguration != null ? indexConfiguration.Name ?? string.Empty : string.Empty).Split(Path.GetInvalidFileNameChars()));
                File.WriteAllLines(Path.Combine(folder, "cakedictionary_" + name + ".txt"),
                    engine.Terms.Values.Where(term => term.State != CAKEElementState.Deleted && term.State != CAKEElementState.REMOVED
                            && (term.Language == null || engine.WorkingLanguage == null || term.Language == engine.WorkingLanguage))
                        .Select(term => term.Name).Where(word => !string.IsNullOrWhiteSpace(word)).Distinct(StringComparer.CurrentCultureIgnoreCase)
                        .OrderBy(word => word, StringComparer.CurrentCultureIgnoreCase));
                return true;
            }
            catch (Exception exception)
            {
                errorMessage = exception.Message;
                return false;
            }
        }
    }
}
