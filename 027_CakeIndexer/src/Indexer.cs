using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Cake.Engine;
using Cake.Indexer.PatternsTree;

namespace Cake.Indexer
{
    /// <summary>
    /// The indexer: splits a text into sentences and tokens, turns number words into numbers,
    /// joins compound terms (PhraseIdentificator), finds the term and word type of each token,
    /// matches the sentence against the patterns tree, and fills an artifact with the
    /// occurrences, relationships and attribute values of the patterns found.
    /// </summary>
    public partial class Indexer
    {
        private static readonly Regex SentenceBreak = new Regex(@"(?<=[.!?])\s+", RegexOptions.Compiled);
        private static readonly Regex TokenRegex = new Regex(@"\d+(?:[.,]\d+)*|\w+(?:['\-]\w+)*|[^\w\s]", RegexOptions.Compiled);
        private const string SentenceTerminators = ".!?";
        /// <summary>
        /// The class of the tokenization rules (Abc.C) whose RegularExpression lists separator symbols.
        /// </summary>
        private const int SeparatorSymbolsRuleClass = 14;

        private PhraseIdentificator.PhraseIdentificator phraseIdentificator;
        private WordsToNumbers.WordsToNumbers wordsToNumbers;
        private TokenizerJP_v2 tokenizerJP;

        public Indexer(CAKEEngine Engine, IndexerConfiguration IndexerConfiguration)
        {
            if (Engine == null)
            {
                throw new ArgumentNullException("Engine");
            }
            this.Engine = Engine;
            this.IndexConfiguration = IndexerConfiguration ?? new IndexerConfiguration(Engine);
            this.PatternsTree = new PatternsTree.PatternsTree(Engine, this.IndexConfiguration);
        }

        public CAKEEngine Engine { get; private set; }

        /// <summary>
        /// The repository the indexer works on: its engine, with the engine's connection.
        /// </summary>
        public CAKEEngine Repository => Engine;

        public IndexerConfiguration IndexConfiguration { get; private set; }

        public IndexerConfiguration IndexerConfiguration
        {
            get { return IndexConfiguration; }
        }

        public PatternsTree.PatternsTree PatternsTree { get; private set; }

        /// <summary>
        /// The phrase identificator, built on first use from the terms the engine has then.
        /// </summary>
        public PhraseIdentificator.PhraseIdentificator PhraseIdentificator
        {
            get
            {
                if (phraseIdentificator == null)
                {
                    phraseIdentificator = new PhraseIdentificator.PhraseIdentificator(Engine, this, false, null, null, null, TokenizerJP);
                }
                return phraseIdentificator;
            }
        }

        public WordsToNumbers.WordsToNumbers WordsToNumbers
        {
            get
            {
                if (wordsToNumbers == null)
                {
                    wordsToNumbers = new WordsToNumbers.WordsToNumbers(Engine);
                }
                return wordsToNumbers;
            }
        }

        private TokenizerJP_v2 TokenizerJP
        {
            get
            {
                if (tokenizerJP == null && Engine.NeedsJapaneseTokenizer)
                {
                    tokenizerJP = new TokenizerJP_v2(Engine);
                }
                return tokenizerJP;
            }
        }

        /// <summary>
        /// Builds the patterns tree with every indexable pattern of the engine; false when it has none.
        /// </summary>
        public bool RefreshPatternsTreeWithAllIndexablePatterns()
        {
            PatternsTree.BuildTreeWithAllIndexablePatterns();
            return PatternsTree.TreeBuildingPatterns.Count > 0;
        }

        public void RefreshPatternsTree(List<Pattern> Patterns)
        {
            PatternsTree.BuildTree(Patterns);
        }

        #region Tokenizer

        public List<List<InputInfo>> TokenizeText(string Text)
        {
            List<TokenizationResultsInfo> results = null;
            return TokenizeTextWithResults(Text, ref results);
        }

        /// <summary>
        /// Splits the text into sentences and each sentence into tokens (words, numbers and
        /// punctuation; the sentence terminators are dropped). The symbols of the separator rules
        /// also split words; each split made by a rule is added to TokenizationResults.
        /// </summary>
        public List<List<InputInfo>> TokenizeTextWithResults(string Text, ref List<TokenizationResultsInfo> TokenizationResults)
        {
            List<List<InputInfo>> result = new List<List<InputInfo>>();
            if (TokenizationResults == null)
            {
                TokenizationResults = new List<TokenizationResultsInfo>();
            }
            if (string.IsNullOrWhiteSpace(Text))
            {
                return result;
            }

            List<Tuple<Abc, Regex>> separatorRules = GetSeparatorRules();
            foreach (string sentence in SentenceBreak.Split(Text.Trim()))
            {
                List<InputInfo> tokens = new List<InputInfo>();
                foreach (string word in SplitWords(sentence))
                {
                    foreach (string token in SplitBySeparatorRules(word, separatorRules, TokenizationResults))
                    {
                        InputInfo info = new InputInfo(null, token, NormalizeToken(token), null);
                        info.AbsolutePosition = tokens.Count;
                        tokens.Add(info);
                    }
                }
                while (tokens.Count > 0 && tokens[tokens.Count - 1].InputText.Length == 1 && SentenceTerminators.IndexOf(tokens[tokens.Count - 1].InputText[0]) >= 0)
                {
                    tokens.RemoveAt(tokens.Count - 1);
                }
                if (tokens.Count > 0)
                {
                    result.Add(tokens);
                }
            }
            return result;
        }

        private IEnumerable<string> SplitWords(string Sentence)
        {
            if (Engine.NeedsJapaneseTokenizer)
            {
                foreach (string chunk in Sentence.Split(new[] { ' ', '\u3000' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    foreach (string token in TokenizerJP.Tokenize(chunk))
                    {
                        yield return token;
                    }
                }
            }
            else
            {
                foreach (Match match in TokenRegex.Matches(Sentence))
                {
                    yield return match.Value;
                }
            }
        }

        private List<Tuple<Abc, Regex>> GetSeparatorRules()
        {
            List<Tuple<Abc, Regex>> rules = new List<Tuple<Abc, Regex>>();
            foreach (Abc abc in Engine.Abcs.Values)
            {
                if (abc.C == SeparatorSymbolsRuleClass && !string.IsNullOrEmpty(abc.RegularExpression) && abc.State != Cake.Engine.Enums.CAKEElementState.Discarded)
                {
                    try
                    {
                        rules.Add(Tuple.Create(abc, new Regex("[" + abc.RegularExpression + "]")));
                    }
                    catch (ArgumentException ex)
                    {
                        Log.GetInstance().WriteException(ex);
                    }
                }
            }
            return rules;
        }

        private static IEnumerable<string> SplitBySeparatorRules(string Word, List<Tuple<Abc, Regex>> Rules, List<TokenizationResultsInfo> Results)
        {
            List<string> parts = new List<string> { Word };
            foreach (Tuple<Abc, Regex> rule in Rules)
            {
                List<string> next = new List<string>();
                foreach (string part in parts)
                {
                    string[] pieces = rule.Item2.Split(part).Where(p => p.Length > 0).ToArray();
                    if (pieces.Length > 1 || (pieces.Length == 1 && pieces[0] != part))
                    {
                        Results.Add(new TokenizationResultsInfo(rule.Item1, part));
                    }
                    next.AddRange(pieces);
                }
                parts = next;
            }
            return parts;
        }

        private string NormalizeToken(string Token)
        {
            string result = Token.ToLowerInvariant();
            if (IndexConfiguration.RemoveAccents && Engine.HasAccents(result))
            {
                result = Engine.RemoveAccents(result);
            }
            return result;
        }

        #endregion

        #region Normalizer

        /// <summary>
        /// The terms of the vocabulary the word stands for (accents ignored).
        /// </summary>
        public List<Term> NormalizeWord(string Word)
        {
            List<Term> result = new List<Term>();
            if (!string.IsNullOrWhiteSpace(Word))
            {
                result.AddRange(Engine.Term(Word, false, true).Values.OrderBy(t => t.InternalCode));
            }
            return result;
        }

        /// <summary>
        /// The word as the auxiliary dictionary knows it (accents ignored); empty when it is not there.
        /// </summary>
        public List<string> NormalizeWordInAuxiliarDictionary(string Word, Dictionary<string, Term_Tag> AuxiliarDictionary)
        {
            List<string> result = new List<string>();
            if (string.IsNullOrWhiteSpace(Word) || AuxiliarDictionary == null)
            {
                return result;
            }
            string key = CAKEEngine.NormalizeName(Word);
            if (AuxiliarDictionary.ContainsKey(key))
            {
                result.Add(key);
            }
            else
            {
                string withoutAccents = Engine.RemoveAccents(key);
                result.AddRange(AuxiliarDictionary.Keys.Where(k => Engine.RemoveAccents(k) == withoutAccents));
            }
            return result;
        }

        /// <summary>
        /// The term, word type and (for several terms) candidates of each token that has no term
        /// yet. Numbers get the number type; words out of the vocabulary the unclassified noun type.
        /// </summary>
        private void AssignTerms(List<InputInfo> Sentence)
        {
            foreach (InputInfo token in Sentence)
            {
                if (token.InputTerm != null)
                {
                    if (token.InputTerm_Tag == null)
                    {
                        token.InputTerm_Tag = token.InputTerm.Kind;
                    }
                    continue;
                }
                if (token.InputTerm_Tag != null && token.InputTerm_Tag.Number_Type_ByJC)
                {
                    continue;
                }
                double number;
                if (double.TryParse(token.InputText, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    token.InputTerm_Tag = Engine.NumberType;
                    continue;
                }

                List<Term> terms = NormalizeWord(token.InputText);
                if (terms.Count == 1)
                {
                    token.InputTerm = terms[0];
                    token.InputTerm_Tag = terms[0].Kind;
                }
                else if (terms.Count > 1)
                {
                    foreach (Term term in terms)
                    {
                        token.AddNewCandidate(term, null, true);
                    }
                    token.SelectedCandidate = token.Candidates.First();
                    token.InputTerm = terms[0];
                    token.InputTerm_Tag = terms[0].Kind;
                }
                else
                {
                    token.InputTerm_Tag = Engine.Unclassified_NounType;
                }
            }
        }

        #endregion

        #region Japanese

        /// <summary>
        /// A Japanese word: the term it is when the vocabulary has it whole, else the token
        /// with the unclassified noun type.
        /// </summary>
        public InputInfo ProcessWord_JP_Tree_Mode(string Word)
        {
            if (string.IsNullOrWhiteSpace(Word))
            {
                return null;
            }
            Term term = NormalizeWord(Word).FirstOrDefault();
            if (term != null)
            {
                return new InputInfo(term, Word, term.NormalizedName, term.Kind);
            }
            return new InputInfo(null, Word, Word, Engine.Unclassified_NounType);
        }

        /// <summary>
        /// Gives the tokens of a Japanese sentence their terms; with recognizeRootTerm the word
        /// type becomes the root type of the term's type.
        /// </summary>
        public void ProcessSentence_JP_Clarifier(List<InputInfo> Sentence, bool recognizeRootTerm)
        {
            if (Sentence == null)
            {
                return;
            }
            AssignTerms(Sentence.Where(t => t != null).ToList());
            if (recognizeRootTerm)
            {
                foreach (InputInfo token in Sentence)
                {
                    if (token != null && token.InputTerm_Tag != null)
                    {
                        token.InputTerm_Tag = token.InputTerm_Tag.RootTermTag();
                    }
                }
            }
        }

        #endregion

        #region Cartesian products

        /// <summary>
        /// Every combination that takes one element of each list, in list order.
        /// </summary>
        public static List<List<T>> CalculateCartesianProduct<T>(List<List<T>> Sets)
        {
            List<List<T>> result = new List<List<T>>();
            if (Sets == null || Sets.Count == 0)
            {
                return result;
            }
            result.Add(new List<T>());
            foreach (List<T> set in Sets)
            {
                List<List<T>> next = new List<List<T>>();
                if (set == null || set.Count == 0)
                {
                    return new List<List<T>>();
                }
                foreach (List<T> combination in result)
                {
                    foreach (T element in set)
                    {
                        List<T> extended = new List<T>(combination);
                        extended.Add(element);
                        next.Add(extended);
                    }
                }
                result = next;
            }
            return result;
        }

        /// <summary>
        /// The combinations that take one element of each set, keyed by their elements joined by
        /// a space (joined without spaces for the split parts of a Japanese compound). A
        /// combination whose key was already produced is not produced again, and a prefix that
        /// repeats an element of the same set is not followed.
        /// </summary>
        public static Dictionary<string, List<T>> CalculateCartesianProduct_HashSet_WithBranchAndBound<T>(List<HashSet<T>> Sets, bool JoinWithoutSpaces)
        {
            Dictionary<string, List<T>> result = new Dictionary<string, List<T>>();
            if (Sets == null || Sets.Count == 0 || Sets.Any(s => s == null || s.Count == 0))
            {
                return result;
            }
            string separator = JoinWithoutSpaces ? string.Empty : " ";
            Stack<Tuple<int, List<T>>> pending = new Stack<Tuple<int, List<T>>>();
            pending.Push(Tuple.Create(0, new List<T>()));
            HashSet<string> seenPrefixes = new HashSet<string>();
            while (pending.Count > 0)
            {
                Tuple<int, List<T>> current = pending.Pop();
                if (current.Item1 == Sets.Count)
                {
                    string key = string.Join(separator, current.Item2.Select(e => e == null ? string.Empty : e.ToString()).ToArray());
                    if (!result.ContainsKey(key))
                    {
                        result.Add(key, current.Item2);
                    }
                    continue;
                }
                foreach (T element in Sets[current.Item1])
                {
                    List<T> extended = new List<T>(current.Item2);
                    extended.Add(element);
                    string prefix = current.Item1 + ":" + string.Join(separator, extended.Select(e => e == null ? string.Empty : e.ToString()).ToArray());
                    if (seenPrefixes.Add(prefix))
                    {
                        pending.Push(Tuple.Create(current.Item1 + 1, extended));
                    }
                }
            }
            return result;
        }

        #endregion

        #region Indexing

        /// <summary>
        /// The tokens of one sentence ready for the patterns tree: number words turned into
        /// numbers, compound terms joined, and each token with its term and word type.
        /// </summary>
        public List<InputInfo> ProcessSentence(List<InputInfo> Sentence)
        {
            List<InputInfo> tokens = WordsToNumbers.ConvertWordsToNumber(ref Sentence) ?? Sentence;
            tokens = PhraseIdentificator.GeneratePhrases(ref tokens, false);
            AssignTerms(tokens);
            for (int i = 0; i < tokens.Count; i++)
            {
                tokens[i].AbsolutePosition = i;
                tokens[i].RelativePosition = i;
                tokens[i].PreviousInfo = i > 0 ? tokens[i - 1] : null;
                tokens[i].NextInfo = i < tokens.Count - 1 ? tokens[i + 1] : null;
            }
            return tokens;
        }

        /// <summary>
        /// Indexes the text: each sentence is matched against the patterns tree, and the
        /// occurrences (KE), relationships (RSHP) and attribute values (Meta) found are added to
        /// the artifact (emptied first). Returns the matching result of each sentence.
        /// </summary>
        public List<AuthoringInfo> IndexText(string Text, Artifact ArtifactToUse)
        {
            List<AuthoringInfo> result = new List<AuthoringInfo>();
            if (ArtifactToUse != null)
            {
                ArtifactToUse.DeleteContents();
            }
            int sentenceIndex = 0;
            foreach (List<InputInfo> sentence in TokenizeText(Text))
            {
                List<InputInfo> tokens = ProcessSentence(sentence);
                AuthoringInfo info = PatternsTree.MatchPhrase(tokens);
                info.InputPhraseIndex = sentenceIndex++;
                if (ArtifactToUse != null)
                {
                    bool mustGenerateSummary = false;
                    PatternsTree.RelationshipsGenerator.GenerateRSHPsAndOccurrences(info, ArtifactToUse, false, ref mustGenerateSummary);
                    PatternsTree.METAPROPERTIESGenerator.GenerateMETAPROPERTIES(info, ArtifactToUse, false, ref mustGenerateSummary);
                }
                result.Add(info);
            }
            return result;
        }

        /// <summary>
        /// Why the text does not match the pattern: the log of every restriction checked. The
        /// three last outputs tell about sub-pattern relations left out of the check; the whole
        /// tree is checked here, so they are always false, empty and 0.
        /// </summary>
        public MatchingLog WhyPatternIsNotMatching(string Text, Pattern Pattern, out bool IsMatch, out bool HasTooManyChildren, out string AvoidedChildrenRelations, out int AvoidedChildrenMaxSize)
        {
            IsMatch = false;
            HasTooManyChildren = false;
            AvoidedChildrenRelations = string.Empty;
            AvoidedChildrenMaxSize = 0;
            MatchingLog result = new MatchingLog();
            foreach (List<InputInfo> sentence in TokenizeText(Text))
            {
                bool sentenceMatches;
                MatchingLog log = PatternsTree.MatchPhraseWithLog(ProcessSentence(sentence), Pattern, out sentenceMatches);
                result.Restrictions.AddRange(log.Restrictions);
                foreach (KeyValuePair<SLOTNode, MatchingLogItem> matching in log.Matchings)
                {
                    result.Matchings[matching.Key] = matching.Value;
                }
                IsMatch |= sentenceMatches;
            }
            return result;
        }

        #endregion

        public void Dispose()
        {
            if (phraseIdentificator != null)
            {
                phraseIdentificator.Dispose();
                phraseIdentificator = null;
            }
            if (wordsToNumbers != null)
            {
                wordsToNumbers.Dispose();
                wordsToNumbers = null;
            }
            PatternsTree.Dispose();
        }
    }
}
