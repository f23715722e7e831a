using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The spell checker's dictionary made from an engine's vocabulary (the cakedictionary_*.txt files the
    /// inverse indexer's SaveConjugatedWordsFromVocabularyInSpellcheckerDictionary writes in the spell checker's
    /// folder of the user's application data).
    /// </summary>
    public class CakeDictionarySpellchecker
    {
        private readonly CAKEEngine engine;

        public CakeDictionarySpellchecker(CAKEEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// Whether the vocabulary (the names of the engine's live terms in its working language) is no longer the
        /// one of the dictionary written last: a word was added or removed since, or no dictionary was written yet.
        /// warningMessage tells which.
        /// </summary>
        public bool ThereHaveBeenChangesInTheVocabulary(ref string warningMessage)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Knowledge Manager", "Spellchecker");
            FileInfo dictionary = Directory.Exists(folder)
                ? new DirectoryInfo(folder).GetFiles("cakedictionary_*.txt").OrderByDescending(file => file.LastWriteTimeUtc).FirstOrDefault()
                : null;
            if (dictionary == null)
            {
                warningMessage = "There is no dictionary of the vocabulary yet.";
                return true;
            }
            HashSet<string> words = new HashSet<string>(engine.Terms.Values
                .Where(term => term.State != CAKEElementState.Deleted && term.State != CAKEElementState.REMOVED
                    && (term.Language == null || engine.WorkingLanguage == null || term.Language == engine.WorkingLanguage))
                .Select(term => term.Name).Where(word => !string.IsNullOrWhiteSpace(word)), StringComparer.CurrentCultureIgnoreCase);
            HashSet<string> saved = new HashSet<string>(File.ReadAllLines(dictionary.FullName).Where(word => !string.IsNullOrWhiteSpace(word)), StringComparer.CurrentCultureIgnoreCase);
            int added = words.Count(word => !saved.Contains(word));
            int removed = saved.Count(word => !words.Contains(word));
            if (added == 0 && removed == 0)
            {
                return false;
            }
            warningMessage = string.Format("{0} words added and {1} removed since the dictionary {2} was written.", added, removed, dictionary.Name);
            return true;
        }
    }
}
