/*
 * Recognizes multi-word terms of the engine vocabulary inside a tokenized input and replaces their
 * tokens with one phrase InputInfo each. CreateDictionaryIdentifierTerms, which the constructor
 * runs through Init, splits every compound term name into normalized tokens and stores each prefix
 * chain in DictionaryIdentifierTerms: null for a prefix, the term for the full chain.
 * GeneratePhrases then walks the input and grows a chain while lookups hit. BuildingPhrase records
 * each full match, and on a miss CreatePhrases emits either the longest match, with its component
 * tokens and shorter matches as sub-tokens, or the untouched token, then moves the index back to
 * re-scan. The dictionary, the normalization caches and the separator regex are instance state
 * shared by both steps, so the dictionary must exist before phrases are generated; Japanese
 * engines join tokens without spaces and add compound splits and a tree-mode fallback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Linq;
using Cake.Engine;
using Cake.Utilities;

namespace Cake.Indexer.PhraseIdentificator
{
    /// <summary>
    /// Each GeneratePhrases call keeps its chain state in locals, but it also adds entries to
    /// normalizationCache and replaces VerboseForLastPhraseGeneration, so calls on one instance
    /// share and change that state.
    /// </summary>
    public class PhraseIdentificator
    {
        /// <summary>
        /// Supplies the vocabulary (Terms and Term lookups), the stop-word and noun tags, the
        /// separator rules and the Japanese flag that changes how chains are joined and matched.
        /// </summary>
        CAKEEngine engine = null;

        /// <summary>
        /// Root tag that Init passes to CreateDictionaryIdentifierTerms; when it is not null, only
        /// terms whose kind has this tag among its ancestors get keys, and stop-word tokens are
        /// then kept inside those keys.
        /// </summary>
        Term_Tag _rootTermTag = null;        

        /// <summary>
        /// Tokenizes and normalizes words against the vocabulary and the auxiliary dictionaries,
        /// runs the Japanese tree and clarifier passes, and carries the IndexConfiguration read by
        /// AcceptSomeUnionWords and RemoveAccents.
        /// </summary>
        Indexer normalizer = null;

        /// <summary>
        /// When true, every InputInfo emitted without candidates is given a Candidates set that
        /// holds only itself, set as the selected candidate; CreatePhrases,
        /// ProcessLastTokenInPhrase and CreateGreaterComplexTerm all follow this rule.
        /// </summary>
        internal bool createLog = false;
        
        /// <summary>
        /// When set, dictionary building processes only the compound term whose trimmed normalized
        /// name equals it, ignoring case; when null or blank, every term is processed.
        /// </summary>
        private string termToIdentifyInDebug = null;

        /// <summary>
        /// Turns on stop-word tolerance. In GeneratePhrases a stop word inside a chain is skipped
        /// instead of ending it, and in dictionary building stop-word tokens are left out of keys
        /// so both sides agree. Reads false when the normalizer or its configuration is missing.
        /// </summary>
        private bool AcceptSomeUnionWords
        {
            get
            {
                bool value = false;
                if (normalizer != null && normalizer.IndexConfiguration != null)
                {
                    value = normalizer.IndexConfiguration.AcceptSomeUnionWordsInPhraseIdentificator;
                }
                return value;
            }
        }

        /// <summary>
        /// The configuration is read on every call, so a change takes effect on the next token; the
        /// value is false when no configuration is available.
        /// </summary>
        private bool RemoveAccents
        {
            get
            {
                bool value = false;
                if (normalizer != null && normalizer.IndexConfiguration != null)
                {
                    value = normalizer.IndexConfiguration.RemoveAccents;
                }
                return value;
            }
        }

        /// <summary>
        /// Maps each space-joined prefix of a compound term's normalized tokens to null, and the
        /// full sequence to the term. For example, 'portfolio' and 'portfolio manager' map to null
        /// and 'portfolio manager tool' maps to its term. A hit that returns null means the chain
        /// may still grow; only a non-null term with a nonzero code is recorded as a phrase.
        /// </summary>
        private Dictionary<string, Term> DictionaryIdentifierTerms = new Dictionary<string, Term>();

        /// <summary>
        /// Tokens with no exact engine term, registered as nouns by LoadHashOfSimpleTerms;
        /// NormalizeCadenaABuscar uses this map as its auxiliary dictionary.
        /// </summary>
        private Dictionary<string, Term_Tag> SimpleTermsForNormalization = new Dictionary<string, Term_Tag>();
        
        private const bool includeStopWordsWithinSubtokens = true;

        /// <summary>
        /// Counts LoadDictionaryIdentifiersTerms calls whose key was already present; it is only
        /// ever incremented, so the count keeps growing across rebuilds.
        /// </summary>
        private int V17_NumberOfKeysAlreadyExisting = 0;
        
        /// <summary>
        /// Separator between tokens inside keys for non-Japanese engines; Japanese keys concatenate
        /// tokens without it, which matches how GeneratePhrases builds its Japanese lookup chain.
        /// </summary>
        private const string Whitespace = " ";
        /// <summary>
        /// Reused across LoadDictionaryIdentifiersTerms calls to grow a key one token at a time; it
        /// is cleared at the start of each call that builds a path.
        /// </summary>
        private StringBuilder DictionarySB = null;

        /// <summary>
        /// Built by BuildSeparationSymbolsRegex during dictionary construction and null before
        /// that, so InputContainsAnyOfThePhraseIdentificatorSeparators and GetTokens need the
        /// dictionary to have been built first.
        /// </summary>
        public Regex SeparatorsRegex = null;

        /// <summary>
        /// Tokens of compound terms that neither the vocabulary nor this map could already
        /// normalize, each mapped to the engine's noun tag. It is passed to
        /// NormalizeWordInAuxiliarDictionary so that later tokens can resolve to these entries, and
        /// it is replaced on every CreateDictionaryIdentifierTerms call.
        /// </summary>
        private Dictionary<string, Term_Tag> simpleTokensOfCompoundTerms = null;
        /// <summary>
        /// Caches the vocabulary normalization result for each text, empty sets included, so a word
        /// reaches normalizer.NormalizeWord once per build. Dictionary building fills it, and so
        /// does GeneratePhrases.
        /// </summary>
        private Dictionary<string, HashSet<string>> normalizationCache = null;

        /// <summary>
        /// Per-token trace of how the debug term's keys were built; it is created only when
        /// CreateDictionaryIdentifierTerms receives a debug term.
        /// </summary>
        public PhraseIdentificatorVerboseModel VerboseForTerm_LastDictionaryConstruction;
        /// <summary>
        /// Per-token trace of the last GeneratePhrases call; each call sets it to null first and
        /// recreates it only when verbose is true.
        /// </summary>
        public PhraseIdentificatorVerboseModel VerboseForLastPhraseGeneration;

        /// <summary>
        /// Returns false for null, empty or whitespace-only input; otherwise returns true when any
        /// character falls in the separator class, e.g. 'portfolio manager' matches on its space.
        /// </summary>
        public bool InputContainsAnyOfThePhraseIdentificatorSeparators(string inputString)
        {
            bool value = false;
            if (!string.IsNullOrWhiteSpace(inputString))
            {
                value = SeparatorsRegex.IsMatch(inputString);
            }
            return value;
        }

        /// <summary>
        /// Only names that contain a digit are run through the tokenizer. When the first
        /// tokenization result holds more than one piece, the name counts as compound, and those
        /// pieces come back through resultInputInfos so the caller can use them instead of a
        /// separator split. The ref list is left untouched whenever false is returned.
        /// </summary>
        private bool TermIsAffectedByAnyTokenizationRule(string inputString, ref List<InputInfo> resultInputInfos)
        {
            bool value = false;

            if (!string.IsNullOrWhiteSpace(inputString) && inputString.Any(char.IsDigit))
            {
                List<Cake.Indexer.PatternsTree.TokenizationResultsInfo> tokenizationResultsInfos = null;
                List<List<InputInfo>> tokinizedInputInfo = normalizer.TokenizeTextWithResults(inputString, ref tokenizationResultsInfos);
                // Only the first tokenization result is inspected; a single piece means the
                // tokenizer keeps the name whole.
                if (tokinizedInputInfo != null && tokinizedInputInfo.Count > 0 && tokinizedInputInfo[0] != null && tokinizedInputInfo[0].Count > 1)
                {
                    value = true;
                    resultInputInfos = tokinizedInputInfo[0];
                }
            }
            return value;
        }

        /// <summary>
        /// Returns the InputText of each piece in order, skipping blank ones; returns null for a
        /// null or empty list.
        /// </summary>
        private string[] GetPhraseAsStringFromInputInfos(List<InputInfo> inputInfos)
        {
            string[] value = null;
            if (inputInfos != null && inputInfos.Count > 0)
            {
                value = inputInfos.Where(t => !string.IsNullOrWhiteSpace(t.InputText)).Select(t => t.InputText).ToArray();
            }
            return value;
        }

        /// <summary>
        /// Collects the RegularExpression of every engine rule of the separator-symbols type and
        /// places them all inside one character class together with a space, so each rule
        /// contributes characters rather than a full pattern. If composing or compiling the regex
        /// throws, the rules are logged and a fixed class made of a space and a few punctuation
        /// characters is used instead.
        /// </summary>
        private void BuildSeparationSymbolsRegex()
        {
            int SeparateSymbolsTokenizationRules = 0;
            StringBuilder SeparateSymbolsRulesSB = new StringBuilder();
            string separators = string.Empty;
            string separators_includeTokenizationRules = string.Empty;

            try 
            {
                if (engine != null && engine.Abcs != null && engine.Abcs.Count > 0)
                {
                    foreach (Abc Abc in engine.Abcs.Values)
                    {
                        // Rules of other types, and rules with a blank expression, are ignored;
                        // the code and description text is only used for the log written on
                        // failure.
                        if (Abc.C == (int)Cake.Engine.Enums.ABCTypes.SeparatorSymbols && !string.IsNullOrWhiteSpace(Abc.RegularExpression))
                        {
                            SeparateSymbolsTokenizationRules++;                                                        
                            separators_includeTokenizationRules += Abc.RegularExpression;
                            SeparateSymbolsRulesSB.Append(Environment.NewLine);
                            SeparateSymbolsRulesSB.AppendFormat(@"{0}Rule -------> Code: {1}, Description: {2}",'"', Abc.InternalCode, Abc.Description);
                        }
                    }
                }
            
                SeparateSymbolsRulesSB.Append(Environment.NewLine);                
                // For example, rules '_' and '/' give '([ _/])'. The capturing group matters in
                // GetTokens, where Regex.Split then also returns the matched separators as items.
                separators = string.Format("([ {0}])", separators_includeTokenizationRules);

                SeparatorsRegex = new Regex(separators, RegexOptions.Compiled);
            }
            catch (Exception ex)
            {
                //- Si hay algún problema en el regex, se crea con los separadores por defecto: _;\&-
                LogV15.GetInstance().WriteEntry(string.Format("Unexpected exception when trying to build up the PhraseIdentificator regex with the SeparateSymbol rules (from {0} tokenization rules). Trying to set the regex '{1}'", SeparateSymbolsTokenizationRules, separators_includeTokenizationRules));
                LogV15.GetInstance().WriteEntry(SeparateSymbolsRulesSB.ToString());
                LogV15.GetInstance().WriteException(ex);
                
                // The verbatim string keeps the doubled backslash, which the regex reads as a
                // single literal backslash inside the class.
                separators = string.Format(@"([ _;\\&-])");
                SeparatorsRegex = new Regex(separators, RegexOptions.Compiled);
            }
            #region Dispose

            if (SeparateSymbolsRulesSB != null)
            {
                SeparateSymbolsRulesSB.Clear();
            }
            SeparateSymbolsRulesSB = null;

            #endregion
        }

        /// <summary>
        /// In Japanese mode, the compound splits come from the arguments only when both are
        /// supplied; if either is null, both are recomputed from all engine terms, and the builder
        /// text from that computation is logged when engine.Log is on. TokenizerJP_v2 is stored
        /// only in Japanese mode. Init then builds the phrase dictionary, so the instance is ready
        /// for GeneratePhrases once constructed.
        /// </summary>
        public PhraseIdentificator(CAKEEngine Engine, Indexer normalizer, bool createLog, Term_Tag rootTermTag, Dictionary<Term, List<List<string>>> CompoundTermsForJP, List<Term> NonCompoundTermsForJP, Cake.Indexer.PatternsTree.TokenizerJP_v2 TokenizerJP_v2)
        {            
            this.engine = Engine;
            this._rootTermTag = rootTermTag;
            this.normalizer = normalizer;
            this.createLog = createLog;

            if (this.engine.NeedsJapaneseTokenizer)
            {
                StringBuilder sb = null;
                this.TokenizerJP_v2 = TokenizerJP_v2;
                if (CompoundTermsForJP == null || NonCompoundTermsForJP == null)
                {
                    Cake.Indexer.CompoundTerms.CompoundTerms.GetAllCompounedTerms(this.engine, this.TokenizerJP_v2, this.normalizer, this.engine.Terms, out sb, out NonCompoundTermsForJP, out CompoundTermsForJP);
                    this.NonCompoundTermsForJP = NonCompoundTermsForJP;
                    this.CompoundTermsForJP = CompoundTermsForJP;
                }
                else
                {
                    this.CompoundTermsForJP = CompoundTermsForJP;
                    this.NonCompoundTermsForJP = NonCompoundTermsForJP;
                }

                // The builder is filled only when the splits were computed here, so supplied
                // splits produce no log entry.
                if (Engine.Log && sb!=null && !string.IsNullOrWhiteSpace(sb.ToString()))
                {
                    GenericLog.GetInstance().WriteEntry(sb.ToString());
                }
                if(sb!=null){ sb.Clear(); }                
            }
            this.Init();            
        }

        /// <summary>
        /// Builds the dictionary from the root tag and the Japanese splits the constructor already
        /// stored, so CreateDictionaryIdentifierTerms finds both set and does not recompute them.
        /// For Japanese engines it also registers a fixed string in _ExceptionList, which
        /// GeneratePhrases consults before preferring a token's own term name.
        /// </summary>
        private void Init()
        {
            this.CreateDictionaryIdentifierTerms(null, _rootTermTag, this.CompoundTermsForJP, this.NonCompoundTermsForJP);            

            if (engine != null && engine.NeedsJapaneseTokenizer)
            {
                if (!_ExceptionList.Contains("決定し"))
                {
                    _ExceptionList.Add("決定し");
                }
            }
        }

        internal Cake.Indexer.PatternsTree.TokenizerJP_v2 TokenizerJP_v2 { get; private set; }
        /// <summary>
        /// Token splits of each Japanese compound term; CreateDictionaryIdentifierTerms adds every
        /// key term to the processed terms and builds one key path per split.
        /// </summary>
        internal Dictionary<Term, List<List<string>>> CompoundTermsForJP { get; set; }
        /// <summary>
        /// Kept together with CompoundTermsForJP; both are recomputed together whenever either is
        /// missing.
        /// </summary>
        internal List<Term> NonCompoundTermsForJP { get; set; }
        
        /// <summary>
        /// Returns true when termTag is among the ancestors of the term's kind, as
        /// IsTerm_TagWithinMyAncestors decides, and false when either argument is null. It is used
        /// with the engine's stop-word tag and also with the root tag that filters dictionary
        /// terms.
        /// </summary>
        private bool TermIsStopWord(Term term, Term_Tag termTag)
        {
            bool value = false;
            if (term != null && termTag != null)
            {
                value = term.Kind.IsTerm_TagWithinMyAncestors(termTag);
            }
            return value;
        }

        /// <summary>
        /// Texts formed by the first buffered key joined with the current token text; for these,
        /// GeneratePhrases keeps the first vocabulary candidate instead of switching to the token's
        /// own term name. Only Init fills it, and only for Japanese engines.
        /// </summary>
        private HashSet<string> _ExceptionList = new HashSet<string>();

        /// <summary>
        /// Looks up the engine terms for the token and returns, through matchingTerm, the first one
        /// whose kind descends from the stop-word tag; matchingTerm stays null when none does or
        /// the token is blank. The verbose item is written only when termDebug is true and a match
        /// exists, so callers may pass null otherwise.
        /// </summary>
        private bool TokenIsStopWord(string token, bool termDebug, PhraseIdentificatorVerboseItem verboseForDebugTerm, out Term matchingTerm)
        {
            bool value = false;
            matchingTerm = null;
            if (!string.IsNullOrWhiteSpace(token))
            {
                // engine.Term can return several terms for one text; any one of them with a
                // stop-word kind makes the token a stop word.
                CakeIntegerDictionary<Term> terms = engine.Term(token, false, true);
                if (terms != null && terms.Count > 0)
                {
                    matchingTerm = terms.Values.FirstOrDefault(t => this.TermIsStopWord(t, engine.StopWordType));
                    value = matchingTerm != null;
                    if (termDebug && value)
                    {
                        verboseForDebugTerm.Term_SkippedTokenBecauseOfStopWord = true;
                        verboseForDebugTerm.Term_SkippedTokenBecauseOfStopWordInfo = string.Format(Cake.Indexer.Properties.Resources.VALID_AS_STOPWORD_FORMAT, string.Format("{0} ({1})", matchingTerm.NormalizedNameFormat, matchingTerm.Kind.DescriptionFormat));
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// A token counts as a skippable stop word when its own tag descends from the stop-word tag
        /// or, failing that, when any engine term with its InputTerm's normalized name does; a
        /// token without a tag is never skippable. Each verdict is appended to the iteration's
        /// verbose text, separated by '; ', so one iteration can hold two verdicts, one for the
        /// current token and one for the previous.
        /// </summary>
        private bool V17_IsValidInputInfoToIgnore(InputInfo inputInfo, PhraseIdentificatorVerboseItem verboseForCurrentIteration)
        {
            bool value = false;
            string isValidInputInfoToIgnoreInfo = inputInfo.OriginalInputInfoNotNull();
            if (inputInfo != null && inputInfo.InputTerm_Tag!=null)
            {
                value = inputInfo.InputTerm_Tag.IsTerm_TagWithinMyAncestors(engine.StopWordType);
                isValidInputInfoToIgnoreInfo = string.Format("{0} ({1})", isValidInputInfoToIgnoreInfo, inputInfo.InputTerm_Tag.DescriptionFormat);
                if (!value && inputInfo.InputTerm != null)
                {
                    CakeIntegerDictionary<Term> terms = engine.Term(inputInfo.InputTerm.NormalizedName, false, true);
                    if (terms != null && terms.Count > 0)
                    {
                        foreach (Term term in terms.Values)
                        {
                            if (TermIsStopWord(term, engine.StopWordType))
                            {
                                value = true;
                                break;
                            }    
                        }
                    }
                }
            }
            if (verboseForCurrentIteration != null)
            {
                if (!string.IsNullOrWhiteSpace(verboseForCurrentIteration.ValidInputInfoToIgnore))
                {
                    verboseForCurrentIteration.ValidInputInfoToIgnore = verboseForCurrentIteration.ValidInputInfoToIgnore + "; ";
                }
                if (value)
                {
                    verboseForCurrentIteration.ValidInputInfoToIgnore = verboseForCurrentIteration.ValidInputInfoToIgnore + string.Format(Cake.Indexer.Properties.Resources.VALID_AS_STOPWORD_FORMAT, isValidInputInfoToIgnoreInfo);
                }
                else
                {
                    verboseForCurrentIteration.ValidInputInfoToIgnore = verboseForCurrentIteration.ValidInputInfoToIgnore + string.Format(Cake.Indexer.Properties.Resources.NOT_VALID_AS_STOPWORD_FORMAT, isValidInputInfoToIgnoreInfo);
                }
            }
            return value;
        }

        /// <summary>
        /// Removes the last entry when removeLastPosition is true, otherwise the second-to-last. A
        /// buffer too short for the chosen position, such as an empty one or a single entry when
        /// the second-to-last is asked for, is left unchanged.
        /// </summary>
        private void RemoveFromBuffer(List<KeyValuePair<string, InputInfo>> buffer, bool removeLastPosition)
        {
            if (buffer != null)
            {
                int index = buffer.Count - 2;
                if (removeLastPosition)
                {
                    index = buffer.Count - 1;
                }
                if (index >= 0 && buffer.Count > index)
                {
                    buffer.Remove(buffer[index]);
                }                
            }
        }

        /// <summary>
        /// Trims and lowercases the text, then strips accents only when the configuration asks for
        /// it, the engine reports accents, and the call is not building a phrase's raw text.
        /// BuildingPhrase passes true, so emitted phrase text keeps its accents. Blank input gives
        /// an empty string; ' Portfolio ' gives 'portfolio'.
        /// </summary>
        private string GetCurrentInputInfoTextTakingIntoAccountAccents(string input, bool isFromBuildingPhraseOriginalInputText = false)
        {
            string value = string.Empty;
            if (!string.IsNullOrWhiteSpace(input))
            {
                value = input.Trim().ToLower();
                if (RemoveAccents && !isFromBuildingPhraseOriginalInputText && engine.HasAccents(value))
                {
                    value = engine.RemoveAccents(value);
                }                
            }
            return value;
        }

        /// <summary>
        /// How many positions away from a sentence-break index a token may be and still take part
        /// in the phrase search; both range checks below use it.
        /// </summary>
        private const int MaxRangeTolerance = 11;
        /// <summary>
        /// Returns true when one of the next 11 positions, index+1 to index+11, is a break. For
        /// breaks {5} and index 2 it checks 3 to 13 and finds 5. A null list gives false.
        /// </summary>
        private bool IsInRangeBeforeSentenceBreaker(List<int> positionsThatAreEndOfPhrase, int currentIndex)
        {
            bool value = false;
            if (positionsThatAreEndOfPhrase != null)
            {
                for (int i = 1; i <= MaxRangeTolerance; i++)
                {
                    if (positionsThatAreEndOfPhrase.Contains(currentIndex + i))
                    {
                        value = true;
                        break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Mirror of the previous check over the 11 positions before the token, index-1 down to
        /// index-11. For breaks {5} and index 8, it finds 5 at 8-3. A null list gives false.
        /// </summary>
        private bool IsInRangeAfterSentenceBreaker(List<int> positionsThatAreEndOfPhrase, int currentIndex)
        {
            bool value = false;
            if (positionsThatAreEndOfPhrase != null)
            {
                for (int i = 1; i <= MaxRangeTolerance; i++)
                {
                    if (positionsThatAreEndOfPhrase.Contains(currentIndex - i))
                    {
                        value = true;
                        break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// How many times in a row an unmatched Japanese chain may be carried on to the next token
        /// before it is given up; the counter resets on a direct dictionary hit.
        /// </summary>
        private const int MAX_INTENTOS_JP = 1;

        /// <param name="positionsThatAreEndOfPhrase">
        /// 
        /// Creo esta lista con cada indice que sea el final de una frase.
        /// 
        /// Ejemplo:
        ///     UserInputInfo = {a,b,c,d...}
        ///     positionsThatAreEndOfPhrase = {2} (esto quiere decir que el final de la frase está en position 0 y 1 del UserInputInfo. En este caso {a,b}
        /// 
        /// Lo recibo para, en vez de heredar una config por valor que se usara o no (en este caso se usa en ES pero no en JP) la dejo parametrizada,
        /// de modo que la función es reutilizable solo cambiando el valor del parámetro.         
        /// 
        /// </param>
        public List<InputInfo> GeneratePhrases(ref List<InputInfo> UserInputInfo, bool verbose, List<int> positionsThatAreEndOfPhrase = null)
        {
            // Walks the tokens left to right, growing a chain of normalized tokens while
            // DictionaryIdentifierTerms keeps matching. BuildingPhrase records each full term it
            // meets, and on the first miss CreatePhrases emits the longest recorded phrase (or the
            // chain's first token) and repositions index so what follows is scanned again.
            // ValidPhrases maps a term's normalized name to its raw text and end index, and
            // ValidPhrasesCodes holds the term codes in the same order; the intermediate pair does
            // the same for sub-phrases inside the longest one.
            List<InputInfo> OutputInfo = new List<InputInfo>();
            Dictionary<string, int> ValidIntermediatePhrases = new Dictionary<string, int>();
            List<int> ValidIntermediatePhraseCodes = new List<int>();
            Dictionary<string, KeyValuePair<string, int>> ValidPhrases = new Dictionary<string, KeyValuePair<string, int>>();
            List<int> ValidPhrasesCodes = new List<int>();
            // The chain that is actually looked up. Unlike CadenaABuscar, it is rolled back when a
            // stop word is skipped and rebuilt from the buffer when a previous stop word is
            // dropped.
            string ConcatenadorParaNormalizarCadenaABuscar = null;
            string CadenaABuscar = null;
            // The lookup chain as it was before the current token; it is restored when the current
            // token turns out to be a skippable stop word.
            string CadenaABuscarAnterior = null;
            string UltimaCadenaEncontrada = null;
            Term TerminoValido = null;
            
            // The previous trace is dropped on every call, so a non-verbose call never leaves a
            // stale trace behind.
            if (VerboseForLastPhraseGeneration != null)
            {
                VerboseForLastPhraseGeneration = null;
            }
            if (verbose)
            {
                VerboseForLastPhraseGeneration = new PhraseIdentificatorVerboseModel();
            }

            if (UserInputInfo != null && UserInputInfo.Count > 0)
            {
                string normalizedDebugString;

                // Index of the first token of the chain in progress. int.MinValue means no chain,
                // and CreatePhrases uses this to decide whether to rewind.
                int InicioDePhrase = int.MinValue;
                int index = 0;
                // Null until BuildingPhrase sets it to a space, so the first token of a chain is
                // joined without a separator (string.Join treats a null separator as empty) and
                // every later token is joined with a space.
                string Concatenador = null;
                string CadenaABuscarNormalizada = null;
                string UltimaCadenaDeTerminoNoNormalizada = null;
                string UltimaCadenaDeTerminoIgualALaNoNormalizada = null;

                // At most 6 stop words may be skipped since the last dictionary hit;
                // MaxToleranceofUnion counts them and resets on any hit or flush.
                int v17_currentTolerance = 6;
                int MaxToleranceofUnion = 0;
                // Stop-word tokens skipped in the current chain; they are handed to the phrase
                // builders and the list is cleared after each flush.
                List<InputInfo> inputInfosToAvoid = null;

                bool hayCandidatosValidos = false;
                HashSet<string> normalizationCandidates = null;
                string normString = null;
                string normStringToConcatenate = null;
                string inputTextSinNormalizar = null; //Construyo aparte el inputInfo del termino para evitar los problemas con la normalización de cadenas no conocidas por el cake
                bool inputInfoToIgnore = false;
                // Set when a previous stop word is dropped from the buffer; it suppresses one
                // index++ so the same token is looked up again against the shortened chain.
                bool termIsStopWordInCatch = false;

                // Pairs of normalized text and source token for the chain in progress, in order.
                // It is used to rebuild the lookup chain after a stop word is dropped and to form
                // the Japanese exception check.
                List<KeyValuePair<string, InputInfo>> buffer = new List<KeyValuePair<string, InputInfo>>();
                PhraseIdentificatorVerboseItem verboseForCurrentIteration = null;

                // Whether a stop word has been skipped in the current chain, and the index of the
                // first one skipped; used to rewind when the chain reaches the end of the input
                // without a term.
                bool V17_InStopWordPath = false;
                int V17_FirstInStopWordPathIndex = 0;

                string currentInputText = string.Empty;
                // Removes every space from the Japanese chain before it goes to tree-mode
                // processing.
                Regex spaceRegex = new Regex(" ");

                int jp_numberOfIntentos = 0;
                
                // CreatePhrases and the stop-word rewinds move index backwards, so one token can
                // be visited more than once.
                while (index < UserInputInfo.Count)
                {
                    // Blank tokens are not looked up: they join no chain here, and only the index
                    // advances past them.
                    if (!string.IsNullOrWhiteSpace(UserInputInfo[index].OriginalInputInfoNotNull()))
                    {
                        // CreatePhrases clears CadenaABuscar but cannot reach the lookup chain, so
                        // a cleared CadenaABuscar is the signal to restart the lookup chain here.
                        if (string.IsNullOrWhiteSpace(CadenaABuscar))
                        {
                            ConcatenadorParaNormalizarCadenaABuscar = CadenaABuscar;
                        }
                        if (verbose)
                        {
                            verboseForCurrentIteration = new PhraseIdentificatorVerboseItem();
                            VerboseForLastPhraseGeneration.AppendItem(verboseForCurrentIteration);
                            verboseForCurrentIteration.IncomingText = UserInputInfo[index].OriginalInputInfoNotNull();
                        }
                        currentInputText = GetCurrentInputInfoTextTakingIntoAccountAccents(UserInputInfo[index].OriginalInputInfoNotNull());                                                
                        // True when a chain is already in progress; stop-word skipping and the
                        // after-break range apply only to tokens that continue a chain.
                        hayCandidatosValidos = !String.IsNullOrWhiteSpace(ConcatenadorParaNormalizarCadenaABuscar);

                        // With no break list, every token is searched. With breaks, a token is
                        // searched when a break lies within the next 11 positions, or when it
                        // continues a chain and sits on a break or within 11 positions after one;
                        // any other token ends the chain through CreatePhrases. For breaks {5},
                        // index 2 is searched and index 20 is not.
                        if (positionsThatAreEndOfPhrase == null ||
                            (positionsThatAreEndOfPhrase != null && ((IsInRangeAfterSentenceBreaker(positionsThatAreEndOfPhrase, index) && hayCandidatosValidos) || 
                                                                           (positionsThatAreEndOfPhrase.Contains(index) && hayCandidatosValidos) || 
                                                                           IsInRangeBeforeSentenceBreaker(positionsThatAreEndOfPhrase, index))))
                        {
                            //- Si tiene espacios, no normaliza, pero hay que hacer calls diferentes en ambos casos
                            if (verboseForCurrentIteration != null)
                            {
                                verboseForCurrentIteration.IncomingTextAfterCheckingAccents = currentInputText;
                            }
                            if (!currentInputText.Contains(" "))
                            {
                                normString = string.Empty;
                                // The vocabulary result is tried first; the auxiliary map of
                                // compound-term tokens is used only when the vocabulary returns
                                // nothing.
                                normalizationCandidates = V17_NormalizeWordAgainstVocabulary(normalizationCache, currentInputText);
                                if (normalizationCandidates == null || normalizationCandidates.Count == 0)
                                {
                                    normalizationCandidates = V17_NormalizeWordAgainstAuxiliar(simpleTokensOfCompoundTerms, currentInputText);
                                }
                            }
                            else
                            {
                                normalizationCandidates = null;
                            }
                            if (normalizationCandidates != null && normalizationCandidates.Count > 0)
                            {
                                // The first candidate the set enumerates is used. For Japanese
                                // engines, the token's own term name wins when it is among the
                                // candidates (compared ignoring case), unless the first buffered
                                // key joined with this token's text is in _ExceptionList.
                                normString = normalizationCandidates.First();
                                if (engine.NeedsJapaneseTokenizer && UserInputInfo[index].InputTerm != null)
                                {
                                    normalizedDebugString = UserInputInfo[index].InputTerm.NormalizedName;
                                    normalizedDebugString = normalizationCandidates.FirstOrDefault(item => string.Compare(item, normalizedDebugString, true) == 0);
                                    if (!string.IsNullOrWhiteSpace(normalizedDebugString))
                                    {
                                        // On an empty buffer, FirstOrDefault yields a pair with a
                                        // null key, which string.Join treats as empty, so the
                                        // check then uses the token text alone.
                                        string CadenaABuscarAux = string.Join(string.Empty, buffer.FirstOrDefault().Key, UserInputInfo[index].InputText);
                                        if (!_ExceptionList.Contains(CadenaABuscarAux))
                                        {
                                            normString = normalizedDebugString;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no candidates, the cleaned text itself enters the chain, so
                                // an unknown word can still match keys built from the same raw
                                // token.
                                normString = currentInputText;
                            }

                            if (verboseForCurrentIteration != null)
                            {
                                verboseForCurrentIteration.NormalizedCandidates = normalizationCandidates;
                                verboseForCurrentIteration.NormalizedText = normString;
                            }

                            buffer.Add(new KeyValuePair<string, InputInfo>(normString, UserInputInfo[index]));
                            
                            normStringToConcatenate = normString;

                            bool needsJapaneseTokenizer = engine.NeedsJapaneseTokenizer;
                            bool foundIT = false;

                            List<InputInfo> UserInputInfoAux = null;
                            InputInfo InputInfoAux = null;
                            bool recognizeRootTerm = false;
                            string inputWithoutSpaces = string.Empty;

                            CadenaABuscarAnterior = ConcatenadorParaNormalizarCadenaABuscar;

                            // Japanese chains are joined without separators and passed through
                            // ToWideJapaneseString, matching Japanese keys, which
                            // LoadDictionaryIdentifiersTerms also builds without spaces.
                            if (needsJapaneseTokenizer)
                            {
                                ConcatenadorParaNormalizarCadenaABuscar = string.Join(string.Empty, ConcatenadorParaNormalizarCadenaABuscar, normString);
                                CadenaABuscar = string.Join(string.Empty, CadenaABuscar, normStringToConcatenate);
                                ConcatenadorParaNormalizarCadenaABuscar = ConcatenadorParaNormalizarCadenaABuscar.ToWideJapaneseString();
                                CadenaABuscar = CadenaABuscar.ToWideJapaneseString();
                            }
                            else
                            {
                                // For example, chain 'portfolio', with Concatenador set to a space
                                // and a token whose first candidate is 'manager', gives 'portfolio
                                // manager'.
                                ConcatenadorParaNormalizarCadenaABuscar = string.Join(Concatenador, ConcatenadorParaNormalizarCadenaABuscar, normString);
                                CadenaABuscar = string.Join(Concatenador, CadenaABuscar, normStringToConcatenate);
                            }

                            if (!string.IsNullOrWhiteSpace(ConcatenadorParaNormalizarCadenaABuscar))
                            {
                                UltimaCadenaEncontrada = ConcatenadorParaNormalizarCadenaABuscar;

                                try
                                {
                                    if (verboseForCurrentIteration != null)
                                    {
                                        verboseForCurrentIteration.ChainToCheckInDictionary = ConcatenadorParaNormalizarCadenaABuscar;
                                    }

                                    // A hit can return a null term: the chain is a prefix of some
                                    // key, so the search goes on, but no phrase is recorded yet.
                                    foundIT = DictionaryIdentifierTerms.TryGetValue(ConcatenadorParaNormalizarCadenaABuscar, out TerminoValido);

                                    if (jp_numberOfIntentos > 0 && foundIT)
                                    {
                                        jp_numberOfIntentos = 0;
                                    }

                                    // For Japanese, a miss sends the whole chain, with spaces
                                    // removed, through tree-mode processing and the clarifier. The
                                    // first InputTerm of the result is accepted only when its
                                    // formatted name differs, ignoring case, from that chain text.
                                    if (needsJapaneseTokenizer && !foundIT && TerminoValido == null)
                                    {
                                        inputWithoutSpaces = spaceRegex.Replace(CadenaABuscar, string.Empty);
                                        if (normalizer != null && !string.IsNullOrWhiteSpace(inputWithoutSpaces))
                                        {
                                            UserInputInfoAux = new List<InputInfo>();
                                            InputInfoAux = normalizer.ProcessWord_JP_Tree_Mode(inputWithoutSpaces);
                                            UserInputInfoAux.Add(InputInfoAux);
                                            if (InputInfoAux != null)
                                            {
                                                normalizer.ProcessSentence_JP_Clarifier(UserInputInfoAux, recognizeRootTerm);
                                            }

                                            if (UserInputInfoAux != null && UserInputInfoAux.Count > 0)
                                            {
                                                TerminoValido = UserInputInfoAux.FirstOrDefault()?.InputTerm;
                                            }
                                            if (TerminoValido != null && !string.IsNullOrWhiteSpace(TerminoValido.ToString()) && string.Compare(TerminoValido.NormalizedNameFormat, inputWithoutSpaces, true) == 0)
                                            {
                                                TerminoValido = null;
                                            }
                                        }

                                        // A chain that is still unmatched may be carried once
                                        // (MAX_INTENTOS_JP) onto the next token as if it were
                                        // found, giving a split word the chance to complete. On
                                        // the last token, or once the allowance is used, the match
                                        // depends only on the tree-mode term.
                                        if (!foundIT && TerminoValido == null && jp_numberOfIntentos < MAX_INTENTOS_JP && index < UserInputInfo.Count - 1)
                                        {
                                            foundIT = true;
                                            jp_numberOfIntentos++;
                                        }
                                        else
                                        {
                                            foundIT = TerminoValido != null;
                                        }
                                    }

                                    if (foundIT)
                                    {
                                        // A Japanese term whose formatted name equals just the
                                        // current token text (case-sensitive) is not recorded as a
                                        // phrase, but the chain still continues.
                                        if (needsJapaneseTokenizer && TerminoValido != null && string.Compare(TerminoValido.NormalizedNameFormat, currentInputText, false) == 0)
                                        {
                                            TerminoValido = null;
                                        }

                                        if (verboseForCurrentIteration != null)
                                        {
                                            verboseForCurrentIteration.FoundInDictionary = true;
                                        }

                                        // A hit ends any run of skipped stop words, so the
                                        // tolerance counts from zero again.
                                        if (MaxToleranceofUnion > 0)
                                        {
                                            MaxToleranceofUnion = 0;
                                        }                                        
                                        // While tokens remain, a hit only extends the chain; the
                                        // phrase is emitted later, on a miss or by
                                        // ProcessLastTokenInPhrase after the loop.
                                        if (index < UserInputInfo.Count - 1)
                                        {
                                            BuildingPhrase(UserInputInfo, ref ValidIntermediatePhrases, ref ValidIntermediatePhraseCodes, ref ValidPhrases, ref ValidPhrasesCodes, ref CadenaABuscar, ref UltimaCadenaEncontrada, ref TerminoValido, ref InicioDePhrase, index, ref Concatenador, ref inputTextSinNormalizar);
                                        }
                                        else if (V17_InStopWordPath && TerminoValido == null)
                                        {
                                            // On the last token, a chain that went through a stop
                                            // word and ended on a prefix without a term is
                                            // abandoned: index goes to just before the first
                                            // skipped stop word, the buffer is cleared, and
                                            // CreatePhrases flushes. CreatePhrases may move index
                                            // again, to the last valid phrase end or to the chain
                                            // start, and the loop's index++ continues from there.
                                            index = V17_FirstInStopWordPathIndex - 1;
                                            V17_InStopWordPath = false;
                                            V17_FirstInStopWordPathIndex = 0;

                                            #region Lo mismo que el clear que hay abajo en el else que llama a CreatePhrases

                                            MaxToleranceofUnion = 0;
                                            if (buffer != null)
                                            {
                                                buffer.Clear();
                                            }
                                            CreatePhrases(UserInputInfo, ref OutputInfo, ref ValidIntermediatePhrases, ref ValidIntermediatePhraseCodes, ref ValidPhrases, ref ValidPhrasesCodes, ref CadenaABuscar, ref UltimaCadenaEncontrada, ref InicioDePhrase, ref index, ref Concatenador, ref CadenaABuscarNormalizada, ref UltimaCadenaDeTerminoNoNormalizada, ref UltimaCadenaDeTerminoIgualALaNoNormalizada, ref inputTextSinNormalizar, ref MaxToleranceofUnion, inputInfosToAvoid);
                                            if (inputInfosToAvoid != null)
                                            {
                                                inputInfosToAvoid.Clear();
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            // On the last token, a hit is recorded normally; the
                                            // open chain is emitted after the loop.
                                            BuildingPhrase(UserInputInfo, ref ValidIntermediatePhrases, ref ValidIntermediatePhraseCodes, ref ValidPhrases, ref ValidPhrasesCodes, ref CadenaABuscar, ref UltimaCadenaEncontrada, ref TerminoValido, ref InicioDePhrase, index, ref Concatenador, ref inputTextSinNormalizar);
                                        }
                                    }
                                    else if (index < UserInputInfo.Count - 1)
                                    {
                                        // Becomes true when the miss must end the chain; otherwise
                                        // the token is either skipped or retried.
                                        inputInfoToIgnore = false;

                                        // Stop-word skipping needs the configuration flag, a chain
                                        // in progress, and fewer than 6 skips since the last hit.
                                        if (AcceptSomeUnionWords && hayCandidatosValidos && MaxToleranceofUnion < v17_currentTolerance)
                                        {
                                            if (verboseForCurrentIteration != null)
                                            {
                                                verboseForCurrentIteration.AcceptStopWords = true;
                                            }
                                            // The current token is a stop word. It stays out of
                                            // the lookup chain and the buffer, but its text is
                                            // added to the raw phrase text, so 'bank of england'
                                            // can match a key 'bank england' built without the
                                            // stop word while the emitted text keeps 'of'.
                                            if (V17_IsValidInputInfoToIgnore(UserInputInfo[index], verboseForCurrentIteration))
                                            {
                                                if (!V17_InStopWordPath)
                                                {
                                                    V17_InStopWordPath = true;
                                                    V17_FirstInStopWordPathIndex = index;
                                                }
                                                inputTextSinNormalizar = (inputTextSinNormalizar + Concatenador + GetCurrentInputInfoTextTakingIntoAccountAccents(UserInputInfo[index].OriginalInputInfoNotNull())).Trim();
                                                MaxToleranceofUnion++;
                                                if (inputInfosToAvoid == null)
                                                {
                                                    inputInfosToAvoid = new List<InputInfo>();
                                                }
                                                inputInfosToAvoid.Add(UserInputInfo[index]);
                                                // Rolls the lookup chain and its companion strings
                                                // back to their values before this token.
                                                ConcatenadorParaNormalizarCadenaABuscar = CadenaABuscarAnterior;
                                                UltimaCadenaEncontrada = CadenaABuscarAnterior;
                                                CadenaABuscarNormalizada = CadenaABuscarAnterior;
                                                UltimaCadenaDeTerminoNoNormalizada = CadenaABuscarAnterior;
                                                RemoveFromBuffer(buffer, true);
                                            }
                                            else
                                            {
                                                // The current token is not a stop word, but the one
                                                // before it is. Both are dropped from the buffer,
                                                // the lookup chain is rebuilt from the remaining
                                                // keys, and the same index is retried: buffer [bank,
                                                // of, x] becomes [bank], and 'x' is looked up as
                                                // 'bank x'.
                                                if (index > 0 && buffer.Count >= 2 && V17_IsValidInputInfoToIgnore(buffer[buffer.Count - 2].Value, verboseForCurrentIteration))
                                                {
                                                    // The stop word (second-to-last) is removed first,
                                                    // which makes the current token the last entry for
                                                    // the second call.
                                                    RemoveFromBuffer(buffer, false);
                                                    RemoveFromBuffer(buffer, true);
                                                    ConcatenadorParaNormalizarCadenaABuscar = string.Join(Concatenador, buffer.Select(t => t.Key).ToList());
                                                    termIsStopWordInCatch = true;
                                                }
                                                else
                                                {
                                                    inputInfoToIgnore = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            inputInfoToIgnore = true;
                                        }

                                        // The chain ends: skip state is reset, and CreatePhrases
                                        // emits output and repositions index.
                                        if (inputInfoToIgnore)
                                        {
                                            MaxToleranceofUnion = 0;
                                            if (buffer != null)
                                            {
                                                buffer.Clear();
                                            }
                                            CreatePhrases(UserInputInfo, ref OutputInfo, ref ValidIntermediatePhrases, ref ValidIntermediatePhraseCodes, ref ValidPhrases, ref ValidPhrasesCodes, ref CadenaABuscar, ref UltimaCadenaEncontrada, ref InicioDePhrase, ref index, ref Concatenador, ref CadenaABuscarNormalizada, ref UltimaCadenaDeTerminoNoNormalizada, ref UltimaCadenaDeTerminoIgualALaNoNormalizada, ref inputTextSinNormalizar, ref MaxToleranceofUnion, inputInfosToAvoid);
                                            if (inputInfosToAvoid != null)
                                            {
                                                inputInfosToAvoid.Clear();
                                            }

                                            // The flush ends the chain, so the stop-word path no
                                            // longer applies.
                                            if (V17_InStopWordPath)
                                            {
                                                V17_InStopWordPath = false;
                                                V17_FirstInStopWordPathIndex = 0;
                                            }
                                        }
                                    }
                                    //- Si es la última posición del array y el término NO se encuentra en el diccionario, se trata, evidentemente, de un no válido
                                    else if (V17_InStopWordPath && TerminoValido == null)
                                    {
                                        // The same abandonment as for a last-token prefix without
                                        // a term, here for a last token that missed the dictionary
                                        // after a stop word was skipped.
                                        index = V17_FirstInStopWordPathIndex - 1;
                                        V17_InStopWordPath = false;
                                        V17_FirstInStopWordPathIndex = 0;

                                        #region Lo mismo que el clear que hay abajo en el else que llama a CreatePhrases

                                        MaxToleranceofUnion = 0;
                                        if (buffer != null)
                                        {
                                            buffer.Clear();
                                        }
                                        CreatePhrases(UserInputInfo, ref OutputInfo, ref ValidIntermediatePhrases, ref ValidIntermediatePhraseCodes, ref ValidPhrases, ref ValidPhrasesCodes, ref CadenaABuscar, ref UltimaCadenaEncontrada, ref InicioDePhrase, ref index, ref Concatenador, ref CadenaABuscarNormalizada, ref UltimaCadenaDeTerminoNoNormalizada, ref UltimaCadenaDeTerminoIgualALaNoNormalizada, ref inputTextSinNormalizar, ref MaxToleranceofUnion, inputInfosToAvoid);
                                        if (inputInfosToAvoid != null)
                                        {
                                            inputInfosToAvoid.Clear();
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        // Default miss: emit the longest phrase found so far, or
                                        // the chain's first token, and reposition index for
                                        // re-scanning.
                                        CreatePhrases(UserInputInfo, ref OutputInfo, ref ValidIntermediatePhrases, ref ValidIntermediatePhraseCodes, ref ValidPhrases, ref ValidPhrasesCodes, ref CadenaABuscar, ref UltimaCadenaEncontrada, ref InicioDePhrase, ref index, ref Concatenador, ref CadenaABuscarNormalizada, ref UltimaCadenaDeTerminoNoNormalizada, ref UltimaCadenaDeTerminoIgualALaNoNormalizada, ref inputTextSinNormalizar, ref MaxToleranceofUnion, inputInfosToAvoid);
                                        if (inputInfosToAvoid != null)
                                        {
                                            inputInfosToAvoid.Clear();
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // An exception while processing one token is logged and
                                    // swallowed; the chain state stays as it was and the loop
                                    // continues.
                                    Cake.Indexer.PatternsTree.Log.GetInstance().WriteException(ex);
                                }                                
                            }
                        }
                        else
                        {
                            // A token outside every break range ends the current chain through
                            // CreatePhrases.
                            CreatePhrases(UserInputInfo, ref OutputInfo, ref ValidIntermediatePhrases, ref ValidIntermediatePhraseCodes, ref ValidPhrases, ref ValidPhrasesCodes, ref CadenaABuscar, ref UltimaCadenaEncontrada, ref InicioDePhrase, ref index, ref Concatenador, ref CadenaABuscarNormalizada, ref UltimaCadenaDeTerminoNoNormalizada, ref UltimaCadenaDeTerminoIgualALaNoNormalizada, ref inputTextSinNormalizar, ref MaxToleranceofUnion, inputInfosToAvoid);
                        }
                    }
                    // The retry flag is consumed here, so only one pass skips the increment.
                    if (termIsStopWordInCatch)
                    {
                        termIsStopWordInCatch = false;
                    }
                    else
                    {
                        index++;
                    }
                }

                if (buffer != null && buffer.Count > 0)
                {
                    buffer.Clear();
                    buffer = null;
                }
                
                // Whatever chain is still open when the loop ends is emitted here. index equals
                // UserInputInfo.Count at this point, and ProcessLastTokenInPhrase relies on that
                // to find the trailing tokens.
                ProcessLastTokenInPhrase(UserInputInfo, ref OutputInfo, ref ValidIntermediatePhrases, ref ValidIntermediatePhraseCodes, ref ValidPhrases, ref ValidPhrasesCodes, ref CadenaABuscar, ref UltimaCadenaEncontrada, ref InicioDePhrase, ref index, ref Concatenador, ref TerminoValido, inputInfosToAvoid, engine.NeedsJapaneseTokenizer);
            }

            if (ValidIntermediatePhrases != null)
            {
                ValidIntermediatePhrases.Clear();
                ValidIntermediatePhrases = null;
            }
            if (ValidPhrases != null)
            {
                ValidPhrases.Clear();
                ValidPhrases = null;
            }
            if (ValidPhrasesCodes != null)
            {
                ValidPhrasesCodes.Clear();
                ValidPhrasesCodes = null;
            }
            if (ValidIntermediatePhraseCodes != null)
            {
                ValidIntermediatePhraseCodes.Clear();
                ValidIntermediatePhraseCodes = null;
            }
            // The caller's original list is emptied and the ref variable is pointed at the new
            // output, so any other reference to the input list sees an empty list afterwards.
            if (UserInputInfo != null)
            {
                UserInputInfo.Clear();
                UserInputInfo = OutputInfo;
            }

            return OutputInfo;
        }

        /// <summary>
        /// Uses the same flush-and-rescan scheme as GeneratePhrases, but without tracing, sentence
        /// breaks or the Japanese fallback. Each token's raw text is tried first, then the
        /// normalized form from NormalizeCadenaABuscar, and stop words are skipped up to 10 per
        /// chain when AcceptSomeUnionWords is on. It also replaces the caller's list with the
        /// output.
        /// </summary>
        public List<InputInfo> GeneratePhrases_BeforePrototype(ref List<InputInfo> UserInputInfo)
        {
            List<InputInfo> OutputInfo = new List<InputInfo>();
            Dictionary<string, int> ValidIntermediatePhrases = new Dictionary<string, int>();
            List<int> ValidIntermediatePhraseCodes = new List<int>();
            Dictionary<string, KeyValuePair<string, int>> ValidPhrases = new Dictionary<string, KeyValuePair<string, int>>();
            List<int> ValidPhrasesCodes = new List<int>();
            string CadenaABuscar = null;
            string CadenaABuscarAnterior = null;
            string UltimaCadenaEncontrada = null;
            Term TerminoValido = null;

            if (UserInputInfo != null && UserInputInfo.Count > 0)
            {
                int InicioDePhrase = int.MinValue;
                int index = 0;
                string Concatenador = null;
                string CadenaABuscarNormalizada = null;
                string UltimaCadenaDeTerminoNoNormalizada = null;
                string UltimaCadenaDeTerminoIgualALaNoNormalizada = null;
                // Allows up to 10 skipped stop words, against 6 in GeneratePhrases.
                int MaxRangeOfInputPosition = 10;
                int MaxToleranceofUnion = 0;
                List<InputInfo> inputInfosToAvoid = null;
                bool acceptRange = false;
                string inputTextSinNormalizar = null;

                for (; index < UserInputInfo.Count; index++)
                {
                    // If CadenaABuscar was changed after the previous token saved it into
                    // UltimaCadenaEncontrada's sibling UltimaCadenaDeTerminoIgualALaNoNormalizada,
                    // it is reset to that saved value, except while stop words are being skipped.
                    if (!string.IsNullOrWhiteSpace(UltimaCadenaDeTerminoIgualALaNoNormalizada) && !string.IsNullOrWhiteSpace(CadenaABuscar) && string.Compare(UltimaCadenaDeTerminoIgualALaNoNormalizada, CadenaABuscar) != 0)
                    {
                        if (!AcceptSomeUnionWords || (AcceptSomeUnionWords && MaxToleranceofUnion == 0))
                        {
                            CadenaABuscar = UltimaCadenaDeTerminoIgualALaNoNormalizada;
                            UltimaCadenaDeTerminoNoNormalizada = CadenaABuscar;
                        }
                    }
                    // Stop-word skipping applies only when a chain already existed before this
                    // token.
                    acceptRange = !string.IsNullOrWhiteSpace(CadenaABuscar);
                    CadenaABuscarAnterior = CadenaABuscar;
                    CadenaABuscar = string.Join(Concatenador, CadenaABuscar, UserInputInfo[index].OriginalInputInfoNotNull());

                    if (!string.IsNullOrWhiteSpace(CadenaABuscar))
                    {
                        // The raw chain is tried first; on a miss, the chain is rebuilt from
                        // normalized words, with UltimaCadenaEncontrada as the previous part.
                        if (!DictionaryIdentifierTerms.TryGetValue(CadenaABuscar, out TerminoValido))
                        {
                            CadenaABuscar = NormalizeCadenaABuscar(UserInputInfo[index], ref UltimaCadenaEncontrada);
                        }
                        UltimaCadenaDeTerminoIgualALaNoNormalizada = CadenaABuscar;

                        if (TerminoValido == null)
                        {
                            // A second attempt normalizes with the chain of the last step as
                            // prefix; it replaces the chain only when it hits a key that holds a
                            // real term.
                            CadenaABuscarNormalizada = NormalizeCadenaABuscar(UserInputInfo[index], ref UltimaCadenaDeTerminoNoNormalizada);
                            UltimaCadenaDeTerminoNoNormalizada = CadenaABuscarNormalizada;
                            if (DictionaryIdentifierTerms.TryGetValue(CadenaABuscarNormalizada, out TerminoValido) && TerminoValido != null)
                            {
                                CadenaABuscar = CadenaABuscarNormalizada;
                            }
                        }

                        UltimaCadenaEncontrada = CadenaABuscar;
                        
                        try
                        {
                            if (DictionaryIdentifierTerms.TryGetValue(CadenaABuscar, out TerminoValido) && index < UserInputInfo.Count - 1)
                            {
                                BuildingPhrase(UserInputInfo, ref ValidIntermediatePhrases, ref ValidIntermediatePhraseCodes, ref ValidPhrases, ref ValidPhrasesCodes, ref CadenaABuscar, ref UltimaCadenaEncontrada, ref TerminoValido, ref InicioDePhrase, index, ref Concatenador, ref inputTextSinNormalizar);
                            }
                            else
                            {
                                bool foundInCaseOfLastTermIsTerm = false;
                                // A hit on the last token is recorded through BuildingPhrase;
                                // foundInCaseOfLastTermIsTerm then keeps the stop-word branch from
                                // running, and the flush below emits the phrase.
                                if (DictionaryIdentifierTerms.TryGetValue(CadenaABuscar, out TerminoValido) && index == UserInputInfo.Count - 1)
                                {
                                    BuildingPhrase(UserInputInfo, ref ValidIntermediatePhrases, ref ValidIntermediatePhraseCodes, ref ValidPhrases, ref ValidPhrasesCodes, ref CadenaABuscar, ref UltimaCadenaEncontrada, ref TerminoValido, ref InicioDePhrase, index, ref Concatenador, ref inputTextSinNormalizar);
                                    foundInCaseOfLastTermIsTerm = true;
                                }

                                // A miss on a stop word, with a chain in progress and fewer than
                                // 10 skips, and not on the last token, skips the word and rolls
                                // the chain back to its value before it.
                                if (AcceptSomeUnionWords && acceptRange &&
                                    !foundInCaseOfLastTermIsTerm && MaxToleranceofUnion < MaxRangeOfInputPosition && V17_IsValidInputInfoToIgnore(UserInputInfo[index],null) && index < UserInputInfo.Count - 1)
                                {
                                    MaxToleranceofUnion++;                                    
                                    if (inputInfosToAvoid == null)
                                    {
                                        inputInfosToAvoid = new List<InputInfo>();
                                    }
                                    inputInfosToAvoid.Add(UserInputInfo[index]);
                                    CadenaABuscar = CadenaABuscarAnterior;
                                    UltimaCadenaEncontrada = CadenaABuscarAnterior;
                                    CadenaABuscarNormalizada = CadenaABuscarAnterior;
                                    UltimaCadenaDeTerminoNoNormalizada = CadenaABuscarAnterior;
                                }
                                else
                                {
                                    MaxToleranceofUnion = 0;
                                    CreatePhrases(UserInputInfo, ref OutputInfo, ref ValidIntermediatePhrases, ref ValidIntermediatePhraseCodes, ref ValidPhrases, ref ValidPhrasesCodes, ref CadenaABuscar, ref UltimaCadenaEncontrada, ref InicioDePhrase, ref index, ref Concatenador, ref CadenaABuscarNormalizada, ref UltimaCadenaDeTerminoNoNormalizada, ref UltimaCadenaDeTerminoIgualALaNoNormalizada, ref inputTextSinNormalizar, ref MaxToleranceofUnion, inputInfosToAvoid);
                                    if (inputInfosToAvoid != null)
                                    {
                                        inputInfosToAvoid.Clear();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Cake.Indexer.PatternsTree.Log.GetInstance().WriteException(ex);
                        }
                    }
                }
                // Emits the chain left open when the loop ends, as GeneratePhrases does.
                ProcessLastTokenInPhrase(UserInputInfo, ref OutputInfo, ref ValidIntermediatePhrases, ref ValidIntermediatePhraseCodes, ref ValidPhrases, ref ValidPhrasesCodes, ref CadenaABuscar, ref UltimaCadenaEncontrada, ref InicioDePhrase, ref index, ref Concatenador, ref TerminoValido, inputInfosToAvoid, engine.NeedsJapaneseTokenizer);
            }
            if (ValidIntermediatePhrases != null)
            {
                ValidIntermediatePhrases.Clear();
                ValidIntermediatePhrases = null;
            }
            if (ValidPhrases != null)
            {
                ValidPhrases.Clear();
                ValidPhrases = null;
            }
            if (ValidPhrasesCodes != null)
            {
                ValidPhrasesCodes.Clear();
                ValidPhrasesCodes = null;
            }
            if (ValidIntermediatePhraseCodes != null)
            {
                ValidIntermediatePhraseCodes.Clear();
                ValidIntermediatePhraseCodes = null;
            }
            if (UserInputInfo != null)
            {
                UserInputInfo.Clear();
                UserInputInfo = OutputInfo;
            }
            return OutputInfo;
        }

        /// <summary>
        /// Called for every dictionary hit. It marks the chain start, gathers intermediate
        /// sub-phrases once the chain spans at least three tokens, appends the token's lowercased
        /// text (accents kept) to the raw phrase text, and records the term when the hit holds one
        /// with a nonzero code. ValidPhrases is keyed by the term's normalized name, and
        /// ValidPhrasesCodes grows in step with it.
        /// </summary>
        private void BuildingPhrase(List<InputInfo> UserInputInfo, ref Dictionary<string, int> ValidIntermediatePhrases, ref List<int> ValidIntermediatePhraseCodes, ref Dictionary<string, KeyValuePair<string, int>> ValidPhrases, ref List<int> ValidPhrasesCodes, ref string CadenaABuscar, ref string UltimaCadenaEncontrada, ref Term TerminoValido, ref int InicioDePhrase, int index, ref string Concatenador, ref string inputTextSinNormalizar)
        {
            Concatenador = Cake.Indexer.Properties.Resources.Space;
            if (InicioDePhrase == int.MinValue)
            {
                InicioDePhrase = index;
            }

            //- v2.08.06 de SD: sería interesante revisar también si hay algún término en estos índices. En el caso en que el término exista en diccionario, se genera un nodo hijo en este punto pese a lo que se indica en el enunciado v2.08.05 de SD:
            //- "SIEMPRE, si existe en diccionario, debe generarse un nodo en el punto correspondiente"
            
            if (UserInputInfo.Count > 2 && index >= InicioDePhrase + 2)
            {
                CreateDictionaryOfIntermediateTermsWithinGreaterNew(InicioDePhrase, index, ValidIntermediatePhrases, ValidIntermediatePhraseCodes, UserInputInfo);
            }

            //- Storage the not-normalized string input
            inputTextSinNormalizar = (inputTextSinNormalizar + Concatenador + GetCurrentInputInfoTextTakingIntoAccountAccents(UserInputInfo[index].OriginalInputInfoNotNull(), true)).Trim();

            // Prefix entries hold null and are skipped, as are terms with code 0;
            // UltimaCadenaEncontrada then marks the chain of the last real match.
            if (TerminoValido != null && TerminoValido.InternalCode != 0)
            {
                UltimaCadenaEncontrada = CadenaABuscar;
                ValidPhrases.Add(TerminoValido.NormalizedName,new KeyValuePair<string, int>(inputTextSinNormalizar, index));
                ValidPhrasesCodes.Add(TerminoValido.InternalCode);
            }
        }

        /// <summary>
        /// Ends the current chain. With recorded phrases, it emits the phrase InputInfo and sets
        /// index to the end of the last recorded phrase, so the loop's increment re-scans the
        /// tokens tried after it. For 'portfolio manager tool x', where only 'portfolio manager' is
        /// a term, a miss at 'x' sets index to 1, and scanning resumes at 'tool'. All chain state
        /// is reset afterwards.
        /// </summary>
        private void CreatePhrases(List<InputInfo> UserInputInfo, ref List<InputInfo> OutputInfo, ref Dictionary<string, int> ValidIntermediatePhrases, ref List<int> ValidIntermediatePhraseCodes, ref Dictionary<string, KeyValuePair<string, int>> ValidPhrases, ref List<int> ValidPhrasesCodes, ref string CadenaABuscar, ref string UltimaCadenaEncontrada, ref int InicioDePhrase, ref int index, ref string Concatenador, ref string CadenaABuscarNormalizada, ref string UltimaCadenaDeTerminoNoNormalizada, ref string UltimaCadenaDeTerminoIgualALaNoNormalizada, ref string inputTextSinNormalizar, ref int v17_currentTolerance, List<InputInfo> inputInfosToAvoid)
        {
            if (ValidPhrases.Count != 0)
            {
                //- Si no es la primera vez que va a devolver un input info con un subtoken concatenado, porque hay varias coincidencias para el mismo término, ValidPhrases contendrá solamente la última cadena encontrada,
                //- por lo que lo usaremos y lo utilizaremos en lugar de CadenaABuscarNormalizada.
                //- Ej: Portfolio, PortfolioManager, Si tenemos L Portfolio Manager Portfolio, ValidPhrases = {Portfolio;1},{Portfolio Manager; 0} y CadenaABuscarNormalizada = L Portfolio Manager L Portfolio, que no se ha anadido     
                CreateComplexPhrases(InicioDePhrase, ValidPhrases, UltimaCadenaEncontrada, OutputInfo, ValidIntermediatePhrases, ValidIntermediatePhraseCodes, ValidPhrasesCodes, UserInputInfo, inputInfosToAvoid);
                //- Nos situamos en el último Item encontrado como válido
                //- Este problema surge debido a que buscamos la frase más larga posible, por lo que el index queda identificado a la altura del último término, cuando si RemoveFromBuffer está a False, la cadena encontrada no llega hasta ese punto,
                //- por lo que queda un desfase del index que siempre es igual al número de mismsubtoken (subtoken presente en dos frases encontradas) + 1. Ej ALG-661H.
                index = ValidPhrases.Values.Last().Value;
            }
            else
            {
                // Also resets the caller's skipped-stop-word counter, which arrives here as
                // v17_currentTolerance.
                v17_currentTolerance = 0;
                // Without phrases, index is rewound to the chain's first token, which is emitted
                // unchanged; the loop's increment then re-scans from the token after it. With no
                // chain in progress, the current token is emitted.
                if (InicioDePhrase != int.MinValue)
                {
                    index = InicioDePhrase;
                }

                // With logging on, a token emitted unchanged gets itself as its only and selected
                // candidate, unless it already has candidates.
                if (createLog && UserInputInfo[index].Candidates == null)
                {
                    UserInputInfo[index].Candidates = new HashSet<InputInfo>();                    
                    UserInputInfo[index].Candidates.Add(UserInputInfo[index]);
                    UserInputInfo[index].SelectedCandidate = UserInputInfo[index];
                }
                OutputInfo.Add(UserInputInfo[index]);
            }

            if (ValidIntermediatePhrases != null)
            {
                ValidIntermediatePhrases.Clear();
            }
            ValidPhrases.Clear();
            ValidPhrasesCodes.Clear();
            ValidIntermediatePhraseCodes.Clear();
            InicioDePhrase = int.MinValue;
            Concatenador = null;
            CadenaABuscar = null;
            UltimaCadenaEncontrada = null;
            CadenaABuscarNormalizada = null;
            UltimaCadenaDeTerminoNoNormalizada = null;
            UltimaCadenaDeTerminoIgualALaNoNormalizada = null;
            inputTextSinNormalizar = null;
        }

        /// <summary>
        /// Builds '&lt;previous chain&gt; &lt;normalized word&gt;' for one token. A token with a
        /// term uses that term's normalized name. A single-word token without a term is normalized
        /// through SimpleTermsForNormalization, taking the first result; if the previous chain is
        /// itself one word, it is first replaced, through the ref, by its first vocabulary
        /// normalization. A token containing a space is used as it is, and TrimStart removes the
        /// leading space when there is no previous chain.
        /// </summary>
        private string NormalizeCadenaABuscar(InputInfo UserInputInfo, ref string UltimaCadenaDeTermino)
        {
            List<Term> terms = null;
            string UltimaPalabraNormalizada = null;
            if (UserInputInfo.InputTerm != null)
            {
                UltimaPalabraNormalizada = UserInputInfo.InputTerm.NormalizedName;
            }
            else
            {
                UltimaPalabraNormalizada = null;
                //- Sólo lo intenta normalizar si no es un número/ composición de números o un email o una url y tiene una categoría válida para poder usarse
                if (!UserInputInfo.OriginalInputInfoNotNull().Contains(Cake.Indexer.Properties.Resources.Space[0]))
                {
                    //- Chequeamos si la última cadena de termino es normalizable
                    if (UltimaCadenaDeTermino != null && !UltimaCadenaDeTermino.Contains(Cake.Indexer.Properties.Resources.Space[0]))
                    {
                        terms = normalizer.NormalizeWord(UltimaCadenaDeTermino);

                        if (terms != null && terms.Count > 0)
                        {
                            UltimaCadenaDeTermino = terms.FirstOrDefault().NormalizedName;
                        }
                    }

                    List<string> normalizedWords = normalizer.NormalizeWordInAuxiliarDictionary(UserInputInfo.OriginalInputInfoNotNull(), SimpleTermsForNormalization);
                    if (normalizedWords != null && normalizedWords.Count > 0)
                    {
                        UltimaPalabraNormalizada = normalizedWords[0];
                    }
                }
                else
                {
                    UltimaPalabraNormalizada = UserInputInfo.OriginalInputInfoNotNull();
                }
            }

            return string.Join(Cake.Indexer.Properties.Resources.Space, UltimaCadenaDeTermino, UltimaPalabraNormalizada).TrimStart();
        }

        /// <summary>
        /// Emits the chain still open after the loop. Recorded phrases go through
        /// CreateComplexPhrases. Otherwise, a non-blank CadenaABuscar that exactly equals the
        /// InputText of a token not yet emitted emits that token. Failing that, Japanese output
        /// becomes the union of the output and all input tokens, and other languages emit the last
        /// N tokens before index, where N is the number of space-separated parts of the chain.
        /// </summary>
        private void ProcessLastTokenInPhrase(List<InputInfo> UserInputInfo, ref List<InputInfo> OutputInfo, ref Dictionary<string, int> ValidIntermediatePhrases, ref List<int> ValidIntermediatePhraseCodes, ref Dictionary<string, KeyValuePair<string, int>> ValidPhrases, ref List<int> ValidPhrasesCodes, ref string CadenaABuscar, ref string UltimaCadenaEncontrada, ref int InicioDePhrase, ref int index, ref string Concatenador, ref Term TerminoValido, List<InputInfo> inputInfosToAvoid, bool isJP)
        {
            if (ValidPhrases.Count != 0)
            {
                CreateComplexPhrases(InicioDePhrase, ValidPhrases, UltimaCadenaEncontrada, OutputInfo, ValidIntermediatePhrases, ValidIntermediatePhraseCodes, ValidPhrasesCodes, UserInputInfo, inputInfosToAvoid);
            }
            //- En otro caso, significa que el término no se ha encontrado válido en diccionario de ValidPhrases y que no venía de ninguna frase construida anteriormente (ahora también tenemos en cuenta los InicioDePhrase para este caso en que ya se ha construido una frase), entonces montamos el InputInfo y lo devolvemos en lugar del que llega en el diccionario de ValidPhrases            
            else
            {
                if (!string.IsNullOrWhiteSpace(CadenaABuscar))
                {
                    //- Hacemos esto porque la CadenaABuscar podía estar normalizada/ podía estar simplificada
                    string copyCadenaABuscar = null;
                    copyCadenaABuscar = CadenaABuscar;
                    InputInfo SimplifiedSearchCadenaABuscar = null;
                    // Only an exact, case-sensitive match of the whole chain against one token's
                    // InputText counts here; the first such token not already emitted is used.
                    foreach (InputInfo item in UserInputInfo.Cast<InputInfo>().Where(inputInfo=>inputInfo!=null && !string.IsNullOrWhiteSpace(inputInfo.InputText) && string.Compare(inputInfo.InputText, copyCadenaABuscar)==0))
                    {
                        if (!OutputInfo.Contains(item))
                        {
                            SimplifiedSearchCadenaABuscar = item;
                            break;
                        }
                    }
                    if (SimplifiedSearchCadenaABuscar != null)
                    {
                        OutputInfo.Add(SimplifiedSearchCadenaABuscar);
                    }
                    else
                    {
                        if (isJP)
                        {
                            // OutputInfo is replaced by a new list through the ref parameter; the
                            // HashSet drops any item it already holds, so tokens already emitted
                            // are not added twice.
                            HashSet<InputInfo> distinctAux = new HashSet<InputInfo>();
                            if (OutputInfo != null && OutputInfo.Count > 0)
                            {
                                foreach (InputInfo item in OutputInfo)
                                {
                                    distinctAux.Add(item);
                                }
                            }
                            if (UserInputInfo != null && UserInputInfo.Count > 0)
                            {
                                foreach (InputInfo item in UserInputInfo)
                                {
                                    distinctAux.Add(item);
                                }
                            }
                            OutputInfo = new List<InputInfo>(distinctAux);
                        }
                        else
                        {
                            // index equals the input length here, so with 5 tokens a chain
                            // 'portfolio manager' emits items 3 and 4, in input order.
                            for (int i = (CadenaABuscar.Split(Cake.Indexer.Properties.Resources.Space[0]).Length); i >= 1; i--)
                            {
                                if (createLog && UserInputInfo[index - i].Candidates == null)
                                {
                                    UserInputInfo[index - i].Candidates = new HashSet<InputInfo>();
                                    UserInputInfo[index - i].Candidates.Add(UserInputInfo[index - i]);
                                    UserInputInfo[index - i].SelectedCandidate = UserInputInfo[index - i];
                                }
                                OutputInfo.Add(UserInputInfo[index - i]);
                            }
                        }
                    }
                    copyCadenaABuscar = null;                    
                }
            }
        }

        /// <summary>
        /// Emits one InputInfo for the longest recorded phrase and attaches the shorter recorded
        /// phrases and the intermediate sub-phrases to it as sub-tokens. CreateGreaterComplexTerm
        /// must run first, because the other two add to the sub-token list it creates.
        /// </summary>
        private void CreateComplexPhrases(int inicio, Dictionary<string, KeyValuePair<string, int>> PhrasesValidas, string UltimaCadenaEncontrada, List<InputInfo> OutputInfo, Dictionary<string, int> ValidIntermediatePhrases, List<int> ValidIntermediatePhraseCodes, List<int> ValidPhrasesCodes, List<InputInfo> UserInputInfo, List<InputInfo> inputInfosToAvoid)
        {
            InputInfo outputGreaterInputInfo = null;

            //- Crear Término complejo de la última cadena encontrada
            CreateGreaterComplexTerm(inicio, PhrasesValidas, OutputInfo, ref outputGreaterInputInfo, ValidPhrasesCodes, UserInputInfo, inputInfosToAvoid);

            //- Si además de haber encontrado la cadena más larga, el diccionario de frases válidas tiene más de 1 elemento, es decir, hay frases e infoInputs importantes, se crean tantos términos infoInput como elementos hay en el dictionario (menos 1: el último, que ya se ha insertado en TerminoMaxComplejo)
            if (PhrasesValidas.Count > 1)
            {
                CreateOtherComplexTermsWithinGreater(inicio, PhrasesValidas, outputGreaterInputInfo, ValidPhrasesCodes, UserInputInfo);
            }

            //- Creamos los términos complejos de los términos encontrados entre TerminoMaxComplejo y el propio TerminoMaxComplejo (intervalo (inicio, longitud))
            if (ValidIntermediatePhrases != null && ValidIntermediatePhrases.Count > 0)
            {
                CreateTermsIntermediateWithinGreater(inicio, PhrasesValidas, outputGreaterInputInfo, ValidIntermediatePhrases, ValidIntermediatePhraseCodes, UserInputInfo);
            }
        }

        /// <summary>
        /// The last entry of PhrasesValidas and the last code of ValidPhrasesCodes describe the
        /// outermost phrase. The new InputInfo gets that term and its tag, the flags of the token
        /// at the phrase start, and, as sub-tokens, every non-blank input token from the start to
        /// the phrase's end index.
        /// </summary>
        private void CreateGreaterComplexTerm(int inicio, Dictionary<string, KeyValuePair<string, int>> PhrasesValidas, List<InputInfo> OutputInfo, ref InputInfo outputGreaterInputInfo, List<int> ValidPhrasesCodes, List<InputInfo> UserInputInfo, List<InputInfo> inputInfosToAvoid)
        {
            var maxComplexStringLenght = PhrasesValidas.Last();
            outputGreaterInputInfo = new InputInfo(null, maxComplexStringLenght.Value.Key, maxComplexStringLenght.Key, null);
            outputGreaterInputInfo.NormalizeInfo = new Cake.Indexer.Normalizer.NormalizeInfo(outputGreaterInputInfo.InputText, Cake.Indexer.Properties.Resources.CREATED_VIA_PHRASE_IDENTIFICATOR);
            outputGreaterInputInfo.CreatedThroughPhraseIdentificator = true;
            // engine.Terms is indexed by internal code, the same code that BuildingPhrase stored.
            outputGreaterInputInfo.InputTerm = engine.Terms[ValidPhrasesCodes.Last()];
            outputGreaterInputInfo.InputTerm_Tag = outputGreaterInputInfo.GetTermTag();            
            CopyInputInfo(UserInputInfo[inicio],ref outputGreaterInputInfo);
            
            //- Y sus palabras componentes las añadimos también como InfoInput en SubTokens
            if (outputGreaterInputInfo.SubTokens == null)
            {
                outputGreaterInputInfo.SubTokens = new List<InputInfo>();
            }

            // A stop word emitted just before the phrase is pulled back into it when the phrase's
            // normalized name starts with the stop word's name, ignoring case. For emitted 'the'
            // followed by phrase 'the beatles', 'the' is removed from the output and becomes the
            // phrase's first sub-token. When the stop word was found only by name lookup, its
            // selected candidate and term are switched to that stop-word term.
            if (inicio > 0 && OutputInfo != null && OutputInfo.Count > 0)
            {
                InputInfo lastInput = OutputInfo.Last();
                Term stopwordTerm = null;
                if (lastInput!=null && lastInput.InputTerm!=null && (this.TermIsStopWord(lastInput.InputTerm, engine.StopWordType) || this.TokenIsStopWord(lastInput.InputTerm.NormalizedName, false, null, out stopwordTerm)))
                {
                    if (outputGreaterInputInfo.InputTerm.NormalizedName.StartsWith(lastInput.InputTerm.NormalizedName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        OutputInfo.Remove(lastInput);
                        if (stopwordTerm != null)
                        {
                            lastInput.SelectedCandidate = lastInput.Candidates.FirstOrDefault(t=>t.InputTerm!=null && t.InputTerm.InternalCode == stopwordTerm.InternalCode) ?? lastInput.SelectedCandidate; 
                            lastInput.InputTerm = stopwordTerm;
                        }
                        if (this.IncludeInputInfoAsSubToken(inputInfosToAvoid, lastInput))
                        {
                            outputGreaterInputInfo.SubTokens.Add(lastInput);
                        }
                    }
                }
            }

            // The range includes the end index; skipped stop words inside it are included as well,
            // because IncludeInputInfoAsSubToken accepts every token.
            for (int j = inicio; j <= maxComplexStringLenght.Value.Value; j++)
            {
                if (!string.IsNullOrWhiteSpace(UserInputInfo[j].OriginalInputInfoNotNull()) && this.IncludeInputInfoAsSubToken(inputInfosToAvoid, UserInputInfo[j]))
                {
                    outputGreaterInputInfo.SubTokens.Add(UserInputInfo[j]);
                }
            }
            

            if (createLog && outputGreaterInputInfo.Candidates == null)
            {
                outputGreaterInputInfo.Candidates = new HashSet<InputInfo>();
                outputGreaterInputInfo.Candidates.Add(outputGreaterInputInfo);
                outputGreaterInputInfo.SelectedCandidate = outputGreaterInputInfo;
            }
            OutputInfo.Add(outputGreaterInputInfo);
        }

        /// <summary>
        /// Returns true for every token, so the list of skipped stop words does not filter the
        /// sub-tokens.
        /// </summary>
        private bool IncludeInputInfoAsSubToken(List<InputInfo> inputInfosToAvoid, InputInfo lastInputInfo)
        {
            return true;
        }

        /// <summary>
        /// Every recorded phrase except the last, which is the outer InputInfo itself, becomes a
        /// sub-token carrying its raw text, normalized name and term, with the term matched to
        /// ValidPhrasesCodes by position and the flags copied from the phrase-start token. A phrase
        /// is skipped when a sub-token with the same text (ignoring case) and the same term code is
        /// already present.
        /// </summary>
        private void CreateOtherComplexTermsWithinGreater(int inicio, Dictionary<string, KeyValuePair<string, int>> PhrasesValidas, InputInfo outputGreaterInputInfo, List<int> ValidPhrasesCodes, List<InputInfo> UserInputInfo)
        {
            InputInfo outputInputInfo = null;
            int index = 0;
            bool input = false;
            foreach (KeyValuePair<string, KeyValuePair<string, int>> item in PhrasesValidas)
            {
                //- -1 ya que TerminoMaxComplejo ya ha sido identificado 
                if (index < PhrasesValidas.Count - 1)
                {
                    outputInputInfo = new InputInfo(null, item.Value.Key, item.Key, null);
                    outputInputInfo.CreatedThroughPhraseIdentificator = true;
                    outputInputInfo.InputTerm = engine.Terms[ValidPhrasesCodes[index]];
                    outputInputInfo.InputTerm_Tag = outputInputInfo.GetTermTag();
                    CopyInputInfo(UserInputInfo[inicio], ref outputInputInfo);
                    if (outputGreaterInputInfo.SubTokens != null)
                    {
                        if (outputGreaterInputInfo.SubTokens.Count > 0)
                        {
                            input = outputGreaterInputInfo.SubTokens.Where( inInfo => string.Compare(inInfo.InputText, outputInputInfo.InputText, true) == 0 && inInfo.InputTerm != null && outputInputInfo.InputTerm != null && inInfo.InputTerm.InternalCode == outputInputInfo.InputTerm.InternalCode).Count() > 0;
                        }
                        if (!input)
                        {
                            outputGreaterInputInfo.SubTokens.Add(outputInputInfo);    
                        }
                        
                    } 
                }
                index++;
            }
            outputInputInfo = null;
        }

        /// <summary>
        /// An intermediate sub-phrase becomes a sub-token when its start index lies after the
        /// phrase start and not past the outer phrase's end. Each one copies the flags of the token
        /// where it starts, and the same duplicate check as for the shorter phrases applies.
        /// </summary>
        private void CreateTermsIntermediateWithinGreater(int inicio, Dictionary<string, KeyValuePair<string, int>> PhrasesValidas, InputInfo outputGreaterInputInfo, Dictionary<string, int> ValidIntermediatePhrases, List<int> ValidIntermediatePhraseCodes, List<InputInfo> UserInputInfo)
        {
            int index = 0;
            bool input = false;
            InputInfo outputInputInfo = null;
            if (PhrasesValidas != null)
            {                
                foreach (KeyValuePair<string, int> item in ValidIntermediatePhrases)
                {
                    if (inicio < item.Value)
                    {
                        if (item.Value <= PhrasesValidas.Values.Last().Value)
                        {
                            outputInputInfo = new InputInfo(item.Key, null);
                            outputInputInfo.CreatedThroughPhraseIdentificator = true;
                            outputInputInfo.InputTerm = engine.Terms[ValidIntermediatePhraseCodes[index]];
                            outputInputInfo.InputTerm_Tag = outputInputInfo.GetTermTag();
                            CopyInputInfo(UserInputInfo[item.Value], ref outputInputInfo);
                            if (outputGreaterInputInfo.SubTokens != null)
                            {
                                if (outputGreaterInputInfo.SubTokens.Count > 0)
                                {
                                    input = outputGreaterInputInfo.SubTokens.Where(inInfo => string.Compare(inInfo.InputText, outputInputInfo.InputText, true) == 0 && inInfo.InputTerm != null && outputInputInfo.InputTerm != null && inInfo.InputTerm.InternalCode == outputInputInfo.InputTerm.InternalCode).Count() > 0;
                                }
                                if (!input)
                                {
                                    outputGreaterInputInfo.SubTokens.Add(outputInputInfo);
                                }
                            }
                            index++;
                        }
                    }
                }
            }
            outputInputInfo = null;
        }

        /// <summary>
        /// Copies the grammatical flags (Conditional, Negative, Pasive, Perfect, Perfect_Tense,
        /// Power, Question) and the PreviousInfo/NextInfo links from the source token, so a phrase
        /// built from several tokens keeps the context of the token it copies from. Nothing happens
        /// for a null source, and a null target is first created from the source's term, text and
        /// tag.
        /// </summary>
        private static void CopyInputInfo(InputInfo oldInputInfo, ref InputInfo outputInputInfo)
        {
            if (oldInputInfo != null)
            {
                if (outputInputInfo == null)
                {
                    outputInputInfo = new InputInfo(oldInputInfo.InputTerm, oldInputInfo.OriginalInputInfoNotNull(), oldInputInfo.InputTerm_Tag);
                }
                outputInputInfo.Conditional = oldInputInfo.Conditional;
                outputInputInfo.Negative = oldInputInfo.Negative;
                outputInputInfo.NextInfo = oldInputInfo.NextInfo;
                outputInputInfo.Pasive = oldInputInfo.Pasive;
                outputInputInfo.Perfect = oldInputInfo.Perfect;
                outputInputInfo.Perfect_Tense = oldInputInfo.Perfect_Tense;
                outputInputInfo.Power = oldInputInfo.Power;
                outputInputInfo.PreviousInfo = oldInputInfo.PreviousInfo;
                outputInputInfo.Question = oldInputInfo.Question;
            }
        }

        /// <summary>
        /// Walks back from the token before final down to the one after inicio, prepending each
        /// entry to the text of token final, and keeps every chain that maps to a real term, keyed
        /// by its text with its start index. For inicio 0 and final 3, it tries the chains for
        /// tokens 2..3 and 1..3; the full chain from inicio is left to ValidPhrases. A chain
        /// already recorded keeps its first start index.
        /// </summary>
        private void CreateDictionaryOfIntermediateTermsWithinGreaterNew(int inicio, int final, Dictionary<string, int> ValidIntermediatePhrases, List<int> ValidIntermediatePhraseCodes, List<InputInfo> UserInputInfo)
        {                                    
            Term currentTerm = null;
            string cadena = null;
            cadena = UserInputInfo[final].OriginalInputInfoNotNull();
            for (int i = final - 1; i > inicio; i--)
            {
                cadena = string.Join(Cake.Indexer.Properties.Resources.Space, UserInputInfo[i], cadena);
                if (DictionaryIdentifierTerms.TryGetValue(cadena, out currentTerm))
                {
                    if (currentTerm != null)
                    {
                        if (!ValidIntermediatePhrases.ContainsKey(cadena))
                        {
                            ValidIntermediatePhrases.Add(cadena, i);
                            ValidIntermediatePhraseCodes.Add(currentTerm.InternalCode);
                        }
                    }                    
                }
            }            
        }

        /// <summary>
        /// A plain variant of the same scan: the raw chain is tried first, then a lowercased chain
        /// of normalized words, with no stop-word skipping, sentence breaks or tracing, and the
        /// flush is written inline. It also replaces the caller's list with the output.
        /// </summary>
        public List<InputInfo> GeneratePhrases_OLD(ref List<InputInfo> UserInputInfo)
        {
            List<InputInfo> OutputInfo = new List<InputInfo>();
            Dictionary<string, int> ValidIntermediatePhrases = new Dictionary<string, int>();
            List<int> ValidIntermediatePhraseCodes = new List<int>();
            Dictionary<string, KeyValuePair<string, int>> ValidPhrases = new Dictionary<string, KeyValuePair<string, int>>();
            List<int> ValidPhrasesCodes = new List<int>();
            string CadenaABuscar = null;
            string normalizedDebugString = null;
            string UltimaCadenaEncontrada = null;
            Term TerminoValido = null;

            if (UserInputInfo != null && UserInputInfo.Count > 0)
            {
                int InicioDePhrase = int.MinValue;
                int index = 0;
                string Concatenador = null;
                string UltimaCadenaDeTerminoNoNormalizada = null;

                for (; index < UserInputInfo.Count; index++)
                {
                    CadenaABuscar = string.Join(Concatenador, CadenaABuscar, UserInputInfo[index].OriginalInputInfoNotNull());

                    if (!string.IsNullOrWhiteSpace(CadenaABuscar))
                    {
                        // On a raw miss, the chain is rebuilt as '<previous chain> <normalized
                        // word>' and lowercased, following the same rules as
                        // NormalizeCadenaABuscar.
                        if (!DictionaryIdentifierTerms.TryGetValue(CadenaABuscar, out TerminoValido))
                        {
                            #region Normalize CadenaABuscar

                            List<Term> terms = null;
                            string UltimaPalabraNormalizada = null;
                            //- Sólo lo intenta normalizar si no es un número/ composición de números o un email o una url y tiene una categoría válida para poder usarse
                            if (!UserInputInfo[index].OriginalInputInfoNotNull().Contains(Cake.Indexer.Properties.Resources.Space[0]))
                            {
                                //- Chequeamos si la última cadena de termino es normalizable
                                if (UltimaCadenaDeTerminoNoNormalizada != null && !UltimaCadenaDeTerminoNoNormalizada.Contains(Cake.Indexer.Properties.Resources.Space[0]))
                                {
                                    terms = normalizer.NormalizeWord(UltimaCadenaDeTerminoNoNormalizada);

                                    if (terms != null && terms.Count > 0)
                                    {
                                        UltimaCadenaDeTerminoNoNormalizada = terms.FirstOrDefault().NormalizedName;
                                    }
                                }

                                List<string> normalizedWords = normalizer.NormalizeWordInAuxiliarDictionary(UserInputInfo[index].OriginalInputInfoNotNull(), SimpleTermsForNormalization);
                                if (normalizedWords != null && normalizedWords.Count > 0)
                                {
                                    UltimaPalabraNormalizada = normalizedWords[0];
                                }
                            }
                            else
                            {
                                UltimaPalabraNormalizada = UserInputInfo[index].OriginalInputInfoNotNull();
                            }

                            CadenaABuscar = string.Join(Cake.Indexer.Properties.Resources.Space, UltimaCadenaDeTerminoNoNormalizada, UltimaPalabraNormalizada).TrimStart().ToLower();
                            #endregion
                        }
                        UltimaCadenaDeTerminoNoNormalizada = CadenaABuscar;
                        try
                        {
                            if (DictionaryIdentifierTerms.TryGetValue(CadenaABuscar, out TerminoValido))
                            {
                                Concatenador = Cake.Indexer.Properties.Resources.Space;
                                if (InicioDePhrase == int.MinValue)
                                {
                                    InicioDePhrase = index;
                                }

                                //- v2.08.06 de SD: sería interesante revisar también si hay algún término en estos índices. En el caso en que el término exista en diccionario, se genera un nodo hijo en este punto pese a lo que se indica en el enunciado v2.08.05 de SD:
                                //- "SIEMPRE, si existe en diccionario, debe generarse un nodo en el punto correspondiente"
                                if (UserInputInfo.Count > 2 && index >= InicioDePhrase + 2)
                                {                                    
                                    CreateDictionaryOfIntermediateTermsWithinGreaterNew(InicioDePhrase, index, ValidIntermediatePhrases, ValidIntermediatePhraseCodes, UserInputInfo);
                                }

                                //- Storage the not-normalized string input
                                normalizedDebugString = (normalizedDebugString + Concatenador + UserInputInfo[index].OriginalInputText).Trim();

                                if (TerminoValido != null && TerminoValido.InternalCode != 0)
                                {
                                    UltimaCadenaEncontrada = CadenaABuscar;
                                    // In this variant ValidPhrases is keyed by the matched chain,
                                    // not by the term's normalized name as in BuildingPhrase.
                                    ValidPhrases.Add(CadenaABuscar, new KeyValuePair<string, int>(normalizedDebugString, index));
                                    ValidPhrasesCodes.Add(TerminoValido.InternalCode);
                                }
                            }
                            else
                            {
                                if (ValidPhrases.Count != 0)
                                {
                                    //- Si no es la primera vez que va a devolver un input info con un subtoken concatenado, porque hay varias coincidencias para el mismo término, ValidPhrases contendrá solamente la última cadena encontrada,
                                    //- por lo que lo usaremos y lo utilizaremos en lugar de CadenaABuscarNormalizada.
                                    //- Ej: Portfolio, PortfolioManager, Si tenemos L Portfolio Manager Portfolio, ValidPhrases = {Portfolio;1},{Portfolio Manager; 0} y CadenaABuscarNormalizada = L Portfolio Manager L Portfolio, que no se ha anadido                     
                                    CreateComplexPhrases(InicioDePhrase, ValidPhrases, UltimaCadenaEncontrada, OutputInfo, ValidIntermediatePhrases, ValidIntermediatePhraseCodes, ValidPhrasesCodes, UserInputInfo, null);
                                    //- Nos situamos en el último Item encontrado como válido
                                    index = ValidPhrases.Values.Last().Value;
                                }
                                //- En otro caso, significa que el término no se ha encontrado válido en diccionario de ValidPhrases y que no venía de ninguna frase construida anteriormente (ahora también tenemos en cuenta los InicioDePhrase para este caso en que ya se ha construido una frase), entonces montamos el InputInfo y lo devolvemos en lugar del que llega en el diccionario de ValidPhrases
                                else
                                {
                                    //- Nos situamos en el último punto identificado como válido si no se ha encontrado ninguna frase válida (ValidPhrases.Count = 0)
                                    //- Este es un problema muy peculiar: Si, el indice del usuario empieza por la frase, por ejemplo: "CPM este es un input de prueba", da un error crítico en la línea:
                                    //- UserInputInfo[inicio]. Parece ser que el que realiza la acción de tokenizar, crea InputInfos vacíos a veces, por lo que no son procesados, ya que se salta el if
                                    //- de !string.IsNullOrWhiteSpace(CadenaABuscar), en el que sí tienen en cuenta CadenaABuscar. Nos situamos en el primer "Punto Válido", situado en el indice de InicioDePhrase
                                    if (InicioDePhrase != int.MinValue)
                                    {
                                        index = InicioDePhrase;
                                    }

                                    if (createLog && UserInputInfo[index].Candidates == null)
                                    {
                                        UserInputInfo[index].Candidates = new HashSet<InputInfo>();
                                        UserInputInfo[index].Candidates.Add(UserInputInfo[index]);
                                        UserInputInfo[index].SelectedCandidate = UserInputInfo[index];
                                    }
                                    OutputInfo.Add(UserInputInfo[index]);
                                }
                                if (ValidIntermediatePhrases != null)
                                {
                                    ValidIntermediatePhrases.Clear();
                                }
                                ValidPhrases.Clear();
                                ValidPhrasesCodes.Clear();
                                ValidIntermediatePhraseCodes.Clear();
                                InicioDePhrase = int.MinValue;
                                Concatenador = null;
                                CadenaABuscar = null;
                                UltimaCadenaEncontrada = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            Cake.Indexer.PatternsTree.Log.GetInstance().WriteException(ex);
                        }
                    }
                }

                //- Si es el último Token en UserInputString y, además, hay algo en el array de buffer, ejecutamos CreateComplexPhrases, que creará una única frase con todos los términos solapados hasta la última posición en el array
                if (ValidPhrases.Count != 0)
                {
                    CreateComplexPhrases(InicioDePhrase, ValidPhrases, UltimaCadenaEncontrada, OutputInfo, ValidIntermediatePhrases, ValidIntermediatePhraseCodes, ValidPhrasesCodes, UserInputInfo, null);                    
                }
                else if(CadenaABuscar!=null && DictionaryIdentifierTerms.TryGetValue(CadenaABuscar,out TerminoValido))
                {
                    List<InputInfo> simplifiedSearch = UserInputInfo.Cast<InputInfo>().Where(inputInfo=>inputInfo!=null && !string.IsNullOrWhiteSpace(inputInfo.InputText) && string.Compare(inputInfo.InputText, CadenaABuscar)==0).ToList();
                    if (simplifiedSearch != null && simplifiedSearch.Count > 0)
                    {
                        // index equals the input length, so this emits the last input token.
                        OutputInfo.Add(UserInputInfo[index-1]);    
                    }
                    else
                    {
                        // Otherwise the last N tokens are emitted, N being the number of
                        // space-separated parts of the chain.
                        for (int i = (CadenaABuscar.Split(Cake.Indexer.Properties.Resources.Space[0]).Length); i >= 1; i--)
                        {
                            if (createLog && UserInputInfo[index - i].Candidates == null)
                            {
                                UserInputInfo[index - i].Candidates = new HashSet<InputInfo>();
                                UserInputInfo[index - i].Candidates.Add(UserInputInfo[index - i]);
                                UserInputInfo[index - i].SelectedCandidate = UserInputInfo[index - i];
                            }
                            OutputInfo.Add(UserInputInfo[index - i]);
                        }
                    }
                }


            }
            if (ValidIntermediatePhrases != null)
            {
                ValidIntermediatePhrases.Clear();
                ValidIntermediatePhrases = null;
            }
            if (ValidPhrases != null)
            {
                ValidPhrases.Clear();
                ValidPhrases = null;
            }
            if (ValidPhrasesCodes != null)
            {
                ValidPhrasesCodes.Clear();
                ValidPhrasesCodes = null;
            }
            if (ValidIntermediatePhraseCodes != null)
            {
                ValidIntermediatePhraseCodes.Clear();
                ValidIntermediatePhraseCodes = null;
            }
            if (UserInputInfo != null)
            {
                UserInputInfo.Clear();
                UserInputInfo = OutputInfo;
            }
            return OutputInfo;
        }

        /// <summary>
        /// Rebuilds DictionaryIdentifierTerms in two passes over the candidate terms: engine terms,
        /// limited to the working language when one is set, plus any Japanese compound terms. The
        /// first pass registers compound-term tokens that no dictionary can normalize; the second
        /// normalizes each token, keeps one candidate per token, forms the combinations and loads
        /// every prefix chain. Only names containing a separator or split by a tokenization rule
        /// are processed, or every term once compound splits exist.
        /// </summary>
        public void CreateDictionaryIdentifierTerms(Term debugTerm, Term_Tag rootTermTag, Dictionary<Term, List<List<string>>> CompoundTermsForJP, List<Term> NonCompoundTermsForJP)
        {
            #region Section_1
            if (engine.NeedsJapaneseTokenizer)
            {
                // The splits are recomputed only when one of the lists is missing; otherwise the
                // given lists replace the stored ones.
                if (CompoundTermsForJP == null || NonCompoundTermsForJP == null)
                {
                    Dictionary<Term, List<List<string>>> CompoundTermsForJP_AUX = null;                    
                    List<Term> NonCompoundTermsForJP_AUX = null;
                    StringBuilder sb = null;
                    Cake.Indexer.CompoundTerms.CompoundTerms.GetAllCompounedTerms(engine, TokenizerJP_v2, normalizer, engine.Terms, out sb, out NonCompoundTermsForJP_AUX, out CompoundTermsForJP_AUX);
                    this.NonCompoundTermsForJP = NonCompoundTermsForJP_AUX;
                    this.CompoundTermsForJP = CompoundTermsForJP_AUX;
                }
                else
                {
                    this.NonCompoundTermsForJP = NonCompoundTermsForJP;
                    this.CompoundTermsForJP = CompoundTermsForJP;
                }
            }
            #endregion

            // Obtenemos y guardamos cada caracter separador del normalizador (separadores de palabra)
            Stopwatch CreateDictionaryIdentifierTermsTimer = new Stopwatch();
            CreateDictionaryIdentifierTermsTimer.Start();

            // The separator regex must exist before the term filter below calls
            // InputContainsAnyOfThePhraseIdentificatorSeparators.
            BuildSeparationSymbolsRegex();                        
            List<HashSet<string>> splitCandidates = null;
            Dictionary<string, List<string>> listOfCombinationsThatMeetCondition = null;
            HashSet<string> tokenCandidates = null;
            HashSet<string> normalizationCandidates = null;

            // Clears the previous dictionary and caches; the two caches are then replaced by new
            // instances, so normalization results from an earlier build are not reused.
            if (DictionaryIdentifierTerms != null)
            {
                DictionaryIdentifierTerms.Clear();
            }
            if (simpleTokensOfCompoundTerms != null)
            {
                simpleTokensOfCompoundTerms.Clear();
            }
            if (normalizationCache != null)
            {
                normalizationCache.Clear();
            }

            bool hayTerminosComplejosSeparados = false;

            //- Se obtiene una lista con los términos del engine, filtrada por el idioma de trabajo del engine si lo tiene
            HashSet<Term> terms;
            // Terms without a language are left out when a working language is set.
            if (engine.WorkingLanguage != null)
            {
                terms = new HashSet<Term>();
                foreach (Term term in engine.Terms.Values)
                {
                    if (term.Language != null && term.Language.InternalCode == engine.WorkingLanguage.InternalCode)
                    {
                        terms.Add(term);
                    }
                }
            }
            else
            {
                terms = new HashSet<Term>(engine.Terms.Values);
            }

            //- Se añaden los términos compuestos aunque no pertenezcan a Terms
            if (this.CompoundTermsForJP != null && this.CompoundTermsForJP.Count > 0)
            {
                hayTerminosComplejosSeparados = true;                
                foreach (Term term in this.CompoundTermsForJP.Keys)
                {
                    terms.Add(term);
                }
            }

            // With a root tag, stop-word tokens are kept in keys, and single-token keys are loaded
            // too, through the last argument of LoadDictionaryIdentifiersTerms.
            bool focusedCreation = rootTermTag != null;
            string simpleTermNormalizedName = null;            

            #region Generador de hash de términos simples
            
            //- En primer lugar, crearemos un diccionario con los términos simples que contienen los nombres complejos para evitar ambigüedad en la normalización
            simpleTokensOfCompoundTerms = new Dictionary<string, Term_Tag>();
            normalizationCache = new Dictionary<string, HashSet<string>>();
            string[] termTokens = null;
            Stopwatch GetComponentsStopwatch = new Stopwatch();
            GetComponentsStopwatch.Start();
            List<InputInfo> additionalInputInfoCandidates = null;
            List<List<string>> inputsABuscar = null;
            
            // The first pass fills simpleTokensOfCompoundTerms before any key is built, so the
            // second pass can resolve a token through it whichever term the token came from.
            foreach (Term term in terms)
            {
                if (rootTermTag == null || (rootTermTag != null && TermIsStopWord(term, rootTermTag)))
                {
                    additionalInputInfoCandidates = null;
                    simpleTermNormalizedName = term.NormalizedName.Trim();
                    // Because of short-circuiting, the tokenization-rule check runs only for names
                    // that no separator already marks as compound, and it returns its pieces
                    // through additionalInputInfoCandidates.
                    if (hayTerminosComplejosSeparados || InputContainsAnyOfThePhraseIdentificatorSeparators(simpleTermNormalizedName) || TermIsAffectedByAnyTokenizationRule(simpleTermNormalizedName, ref additionalInputInfoCandidates))
                    {
                        inputsABuscar = null;
                        if (hayTerminosComplejosSeparados && this.CompoundTermsForJP.TryGetValue(term, out inputsABuscar))
                        {
                            foreach (var item in inputsABuscar)
                            {
                                if(item!=null && item.Count>0)
                                {
                                    AddInputInfosToCompoundTermVocalulary(item);    
                                }
                            }
                        }
                        else
                        {
                            // Tokenizer pieces take precedence over a separator split.
                            if (additionalInputInfoCandidates != null && additionalInputInfoCandidates.Count > 0)
                            {
                                termTokens = GetPhraseAsStringFromInputInfos(additionalInputInfoCandidates);                                
                            }
                            else
                            {
                                termTokens = GetTokens(simpleTermNormalizedName);
                            }
                            if (termTokens != null && termTokens.Length > 0)
                            {
                                AddInputInfosToCompoundTermVocalulary(termTokens);
                            }
                        }                        
                    }
                }
            }
            if(termTokens!=null)
            {
                Array.Clear(termTokens, 0, termTokens.Length);
                termTokens = null;
            }
            GetComponentsStopwatch.Stop();
            #endregion
            
            #region Generador del diccionario de reconocimiento
            
            if (debugTerm != null)
            {
                VerboseForTerm_LastDictionaryConstruction = new PhraseIdentificatorVerboseModel();
            }

            Stopwatch BuildDictionaryStopwatch = new Stopwatch();
            Stopwatch ProcessTermStopwatch = new Stopwatch();
            int compoundTermsCount = 0;

            BuildDictionaryStopwatch.Start();
            int it = 0;
            PhraseIdentificatorVerboseItem verboseForTerm = null;
            bool termDebug = false;
            List<string[]> termTokenSplits = null;
            string[] splitTokens = null;

            // The second pass uses the same filters as the first and turns each qualifying term
            // into key paths.
            foreach (Term term in terms)
            {
                if (rootTermTag == null || (rootTermTag != null && TermIsStopWord(term, rootTermTag)))
                {
                    termDebug = false;
                    if (debugTerm != null && term.InternalCode == debugTerm.InternalCode)
                    {
                        termDebug = true;
                        if (VerboseForTerm_LastDictionaryConstruction == null)
                        {
                            VerboseForTerm_LastDictionaryConstruction = new PhraseIdentificatorVerboseModel();
                        }
                    }
                    additionalInputInfoCandidates = null;
                    simpleTermNormalizedName = term.NormalizedName.Trim();
                    if (hayTerminosComplejosSeparados || InputContainsAnyOfThePhraseIdentificatorSeparators(simpleTermNormalizedName) || TermIsAffectedByAnyTokenizationRule(simpleTermNormalizedName, ref additionalInputInfoCandidates))
                    {
                        compoundTermsCount++;
                        ProcessTermStopwatch.Restart();
                        if (string.IsNullOrWhiteSpace(termToIdentifyInDebug) || (!string.IsNullOrWhiteSpace(termToIdentifyInDebug) && string.Compare(simpleTermNormalizedName, termToIdentifyInDebug, true) == 0))
                        {                            
                            // In split mode, each compound term contributes one token list per
                            // recorded split, so one term can get several key paths; other terms
                            // contribute their whole formatted name as a single token.
                            if (hayTerminosComplejosSeparados)
                            {
                                if (this.CompoundTermsForJP.TryGetValue(term, out inputsABuscar))
                                {
                                    termTokenSplits = inputsABuscar.Select(c => c.ToArray()).ToList();
                                }
                                else
                                {
                                    termTokenSplits = new List<string[]>();
                                    termTokenSplits.Add(new string[] { term.NormalizedNameFormat });
                                }
                            }
                            else
                            {
                                if (additionalInputInfoCandidates != null && additionalInputInfoCandidates.Count > 0)
                                {
                                    splitTokens = GetPhraseAsStringFromInputInfos(additionalInputInfoCandidates);
                                    termTokenSplits  = new List<string[]>();
                                    termTokenSplits.Add(splitTokens);
                                }
                                else
                                {
                                    splitTokens = GetTokens(simpleTermNormalizedName);
                                    termTokenSplits  = new List<string[]>();
                                    termTokenSplits.Add(splitTokens);
                                }
                            }                            
                            foreach (string[] split in termTokenSplits)
                            {
                                splitTokens = split;

                                // splitCandidates holds one candidate set per kept token, in
                                // order, and is the input to the Cartesian product.
                                splitCandidates = new List<HashSet<string>>();
                                string normalizedDebugString = string.Empty;
                                for (int j = 0; j < splitTokens.Count(); j++)
                                {
                                    if (!string.IsNullOrWhiteSpace(splitTokens.ElementAt(j)))
                                    {
                                        if (termDebug)
                                        {
                                            verboseForTerm = new PhraseIdentificatorVerboseItem();
                                            VerboseForTerm_LastDictionaryConstruction.AppendItem(verboseForTerm);
                                            verboseForTerm.IncomingText = splitTokens.ElementAt(j);
                                        }
                                        normalizedDebugString = GetCurrentInputInfoTextTakingIntoAccountAccents(splitTokens.ElementAt(j));
                                        if (termDebug)
                                        {
                                            verboseForTerm.IncomingTextAfterCheckingAccents = normalizedDebugString;
                                        }
                                        tokenCandidates = new HashSet<string>();
                                        splitCandidates.Add(tokenCandidates);
                                        
                                        normalizationCandidates = V17_NormalizeWordAgainstVocabulary(normalizationCache, normalizedDebugString);
                                        
                                        // In split mode, a token unknown to the vocabulary stands
                                        // for itself, so the auxiliary lookup below is not
                                        // reached.
                                        if (hayTerminosComplejosSeparados && normalizationCandidates.Count == 0)
                                        {
                                            normalizationCandidates.Add(normalizedDebugString);
                                        }
                                        
                                        // Outside split mode, a token the vocabulary cannot
                                        // normalize is looked up in the auxiliary map that the
                                        // first pass filled.
                                        if (normalizationCandidates == null || normalizationCandidates.Count == 0)
                                        {
                                            //- Algunos candidatos (partes del término complejo) pueden referirse a otro término complejo. En este caso, el cake devuelve la versión auxiliar para simplificar la frase compleja                                            
                                            normalizationCandidates = V17_NormalizeWordAgainstAuxiliar(simpleTokensOfCompoundTerms, normalizedDebugString);
                                        }

                                        if (normalizationCandidates != null && normalizationCandidates.Count > 0)
                                        {
                                            // Only the first non-blank candidate is considered. It
                                            // is kept unless stop-word skipping is on, creation is
                                            // not focused, and the candidate is a stop word; in
                                            // that case the token's set is removed from
                                            // splitCandidates and the token leaves the key, so
                                            // 'bank of england' gives the key 'bank england'.
                                            bool alreadyIn = true;
                                            foreach (string item in normalizationCandidates)
                                            {
                                                if (!string.IsNullOrWhiteSpace(item))
                                                {
                                                    Term stopWordTerm;
                                                    if (!alreadyIn || focusedCreation || !AcceptSomeUnionWords || (AcceptSomeUnionWords && !TokenIsStopWord(item, termDebug, verboseForTerm, out stopWordTerm)))
                                                    {                                                            
                                                        tokenCandidates.Add(item);
                                                        break;
                                                    }
                                                    splitCandidates.Remove(tokenCandidates);
                                                    break;
                                                }
                                            }
                                        }

                                        if (termDebug)
                                        {
                                            verboseForTerm.NormalizedCandidates = normalizationCandidates;
                                            if (tokenCandidates != null && tokenCandidates.Count > 0)
                                            {
                                                verboseForTerm.NormalizedText = tokenCandidates.First();    
                                            }                                            
                                        }
                                    }
                                }
                                
                                // In split mode, each split's combinations are loaded at once,
                                // inside the loop over splits.
                                if (hayTerminosComplejosSeparados)
                                {
                                    if(splitTokens!=null && splitTokens.GetType() == typeof(Array))
                                    {
                                        Array.Clear(splitTokens, 0, splitTokens.Count());
                                    }
                                    splitTokens = null;
                                    // The product yields entries that pair a key with its token
                                    // list; only entries that have tokens are loaded.
                                    listOfCombinationsThatMeetCondition = Indexer.CalculateCartesianProduct_HashSet_WithBranchAndBound<string>(splitCandidates, hayTerminosComplejosSeparados);
                                    if (listOfCombinationsThatMeetCondition != null && listOfCombinationsThatMeetCondition.Count > 0 && DictionaryIdentifierTerms != null)
                                    {
                                        foreach (KeyValuePair<string, List<string>> item in listOfCombinationsThatMeetCondition)
                                        {
                                            if (item.Value != null && item.Value.Count > 0)
                                            {
                                                if (termDebug)
                                                {
                                                    LoadDictionaryIdentifiersTerms(term, item.Key, item.Value, verboseForTerm, focusedCreation);
                                                }
                                                else
                                                {
                                                    LoadDictionaryIdentifiersTerms(term, item.Key, item.Value, null, focusedCreation);
                                                }
                                            }
                                        }

                                        #region Faster disposing
                                        foreach (List<string> item in listOfCombinationsThatMeetCondition.Values)
                                        {
                                            item.Clear();
                                        }
                                        listOfCombinationsThatMeetCondition.Clear();
                                        listOfCombinationsThatMeetCondition = null;
                                        #endregion
                                    }                                    
                                }
                            }
                        }

                        if (splitTokens != null && splitTokens.GetType() == typeof(Array))
                        {
                            Array.Clear(splitTokens, 0, splitTokens.Count());
                        }
                        splitTokens = null;
                        // Loads the combinations of the last processed split; in the non-split
                        // path this is the term's only split.
                        listOfCombinationsThatMeetCondition = Indexer.CalculateCartesianProduct_HashSet_WithBranchAndBound<string>(splitCandidates, hayTerminosComplejosSeparados);
                        if (listOfCombinationsThatMeetCondition != null && listOfCombinationsThatMeetCondition.Count > 0 && DictionaryIdentifierTerms != null)
                        {
                            foreach (KeyValuePair<string, List<string>> item in listOfCombinationsThatMeetCondition)
                            {
                                if (item.Value != null && item.Value.Count > 0)
                                {
                                    if (termDebug)
                                    {
                                        LoadDictionaryIdentifiersTerms(term, item.Key, item.Value, verboseForTerm, focusedCreation);
                                    }
                                    else
                                    {
                                        LoadDictionaryIdentifiersTerms(term, item.Key, item.Value, null, focusedCreation);
                                    }
                                }
                            }

                            #region Faster disposing
                            foreach (List<string> item in listOfCombinationsThatMeetCondition.Values)
                            {
                                item.Clear();
                            }
                            listOfCombinationsThatMeetCondition.Clear();
                            listOfCombinationsThatMeetCondition = null;
                            #endregion
                        }
                        
                        ProcessTermStopwatch.Stop();
                    }
                }
                it++;
            }            

            BuildDictionaryStopwatch.Stop();
            CreateDictionaryIdentifierTermsTimer.Stop();

            #region Verbose para visualización del tiempo que tarda en crearse el diccionario
            // With engine.Log on, the total build time, split into token gathering and key
            // building, is written together with the number of keys against compound terms. A
            // logging failure is itself logged and does not stop the build.
            try
            {
                if (engine != null && engine.Log)
                {
                    StringBuilder performanceSB = new StringBuilder();
                    performanceSB.Append(string.Format("Phrase identificator dict creation: {0} ({1} + {2}) \r\n", CreateDictionaryIdentifierTermsTimer.Elapsed, GetComponentsStopwatch.Elapsed, BuildDictionaryStopwatch.Elapsed));
                    performanceSB.Append(string.Format("  o {0} records for {1} compound terms \r\n", DictionaryIdentifierTerms.Count, compoundTermsCount));                    
                    LogV15.GetInstance().WriteCustomEntry(performanceSB.ToString());
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            #endregion
            #endregion

            #region Dispose
            if (splitTokens != null && splitTokens.GetType() == typeof(Array))
            {
                Array.Clear(splitTokens, 0, splitTokens.Count());
            } 
            splitTokens = null;
            simpleTermNormalizedName = null;

            #region Faster disposing
            if (listOfCombinationsThatMeetCondition != null)
            {
                foreach (List<string> item in listOfCombinationsThatMeetCondition.Values)
                {
                    item.Clear();
                }
                listOfCombinationsThatMeetCondition.Clear();
                listOfCombinationsThatMeetCondition = null;
            }
            #endregion
            #endregion
        }
        
        /// <summary>
        /// Each non-blank token is lowercased (and accent-stripped when configured) and looked up
        /// in the vocabulary, then in this auxiliary map. Only when both fail is it added as a
        /// noun, so an unknown code inside a term becomes resolvable while known words keep their
        /// vocabulary forms. The vocabulary lookup also fills normalizationCache.
        /// </summary>
        private void AddInputInfosToCompoundTermVocalulary(IEnumerable<string> termTokens)
        {
            HashSet<string> normalizationCandidates = null;
            string normalizedDebugString = string.Empty;
            foreach (var token in termTokens)
            {
                if(!string.IsNullOrWhiteSpace(token))
                {
                    normalizedDebugString = GetCurrentInputInfoTextTakingIntoAccountAccents(token);
                    normalizationCandidates = V17_NormalizeWordAgainstVocabulary(normalizationCache, normalizedDebugString);
                    //- La comprobación se centra en validar que los candidatos no vienen del diccionario principal => si viene del principal no hay mas comprobaciones
                    if (normalizationCandidates == null || normalizationCandidates.Count == 0)
                    {
                        normalizationCandidates = V17_NormalizeWordAgainstAuxiliar(simpleTokensOfCompoundTerms, normalizedDebugString);
                        if (normalizationCandidates == null || normalizationCandidates.Count == 0)
                        {
                            if(!simpleTokensOfCompoundTerms.ContainsKey(normalizedDebugString))
                            {
                                simpleTokensOfCompoundTerms.Add(normalizedDebugString, engine.NounType);                                
                            }
                        }
                    }
                }
            }
        }
        
        #region OLD
        
        /// <summary>
        /// Builds keys from raw and normalized token variants. For each term whose name contains a
        /// separator, each token offers itself and, when no engine term has exactly that name,
        /// every differing normalized name. All combinations are loaded with a null key, so every
        /// prefix chain is built, and their tokens feed SimpleTermsForNormalization;
        /// simpleTokensOfCompoundTerms and normalizationCache are left as they are.
        /// </summary>
        public void CreateDictionaryIdentifierTerms_OLD()
        {
            //- Lanzamos el método que saca los separadores definidos por esta cab el primer tokenizador
            BuildSeparationSymbolsRegex();

            List<List<string>> InputInfo = null;
            List<string> InputInfo2 = null;
            string normalizedDebugString = null;
            string[] allTokens = null;

            if (DictionaryIdentifierTerms != null)
            {
                DictionaryIdentifierTerms.Clear();
            }

            List<Term> terms2Original;

            //- HD: Por que se normalizan palabras individualmente. El problema es que se normalize_string_against_vocabulary_and_auxiliar cada palabra y estas
            //- normalized_string_against_vocabulary_and_auxiliar, por lo que se forma un conjunto enorme al hacer el producto cartesiano

            Dictionary<string, List<Term>> normalizationHash = new Dictionary<string, List<Term>>();
            string currentDString = null;
            foreach (Term currentTerm in engine.Terms.Values)
            {
                currentDString = currentTerm.NormalizedName.Trim();
                if (InputContainsAnyOfThePhraseIdentificatorSeparators(currentDString))
                {
                    //- Facilitamos la identificación de la cadena en el debug mode para testear
                    if (string.IsNullOrWhiteSpace(termToIdentifyInDebug) || (!string.IsNullOrWhiteSpace(termToIdentifyInDebug) && string.Compare(currentDString, termToIdentifyInDebug, true) == 0))
                    {
                        allTokens = GetTokens(currentDString);
                        InputInfo = new List<List<string>>();
                        for (int j = 0; j < allTokens.Count(); j++)
                        {
                            if (!string.IsNullOrWhiteSpace(allTokens[j]))
                            {
                                InputInfo2 = new List<string>();
                                InputInfo.Add(InputInfo2);
                                InputInfo2.Add(allTokens[j]);
                                if (!engine.get_ExistATerm(allTokens[j]))
                                {
                                    terms2Original = NormalizeWord(normalizationHash, allTokens[j]);
                                    if (terms2Original != null && terms2Original.Count > 0)
                                    {
                                        foreach (Term term2 in terms2Original)
                                        {
                                            normalizedDebugString = term2.NormalizedName;
                                            if (normalizedDebugString != null && string.Compare(allTokens[j], normalizedDebugString, false) != 0)
                                            {
                                                InputInfo2.Add(normalizedDebugString);
                                            }
                                        }
                                    }
                                }
                                normalizedDebugString = null;
                            }
                        }
                        if (allTokens != null)
                        {
                            Array.Clear(allTokens, 0, allTokens.Count());
                        }
                        allTokens = null;
                        // Every combination of one option per token becomes a key path, so the
                        // options multiply: 2 options for each of 3 tokens give 8 chains.
                        InputInfo = Indexer.CalculateCartesianProduct<string>(InputInfo);
                        if (InputInfo != null && InputInfo.Count > 0 && DictionaryIdentifierTerms != null)
                        {
                            foreach (List<string> combination in InputInfo)
                            {
                                if (combination != null && combination.Count > 0)
                                {
                                    LoadDictionaryIdentifiersTerms(currentTerm, null, combination, null, false);
                                    LoadHashOfSimpleTerms(combination);
                                }
                            }
                            foreach (List<string> item in InputInfo)
                            {
                                item.Clear();
                            }
                            InputInfo.Clear();
                        }
                        InputInfo = null;
                    }
                }
            }
            if (allTokens != null)
            {
                Array.Clear(allTokens, 0, allTokens.Count());
            }
            allTokens = null;
            normalizedDebugString = null;
            currentDString = null;
            if (InputInfo != null)
            {
                foreach (List<string> item in InputInfo)
                {
                    item.Clear();
                }
                InputInfo.Clear();
                InputInfo = null;
            }
            if (normalizationHash != null && normalizationHash.Count > 0)
            {
                foreach (List<Term> list in normalizationHash.Values)
                {
                    if (list != null)
                    {
                        list.Clear();
                    }
                }
                normalizationHash.Clear();
            }
        }        

        /// <summary>
        /// Works like the method above, but skips terms whose state is TAGS_CALCULATE_ERROR, and
        /// each token offers only its normalized names, falling back to the raw token when
        /// normalization returns nothing.
        /// </summary>
        public void CreateDictionaryIdentifierTerms_SoloCosasNormalizadas()
        {
            //- Lanzamos el método que saca los separadores definidos por esta cab el primer tokenizador
            BuildSeparationSymbolsRegex();

            List<List<string>> InputInfo = null;
            List<string> InputInfo2 = null;
            string normalizedDebugString = null;
            string[] allTokens = null;

            if (DictionaryIdentifierTerms != null)
            {
                DictionaryIdentifierTerms.Clear();
            }

            List<Term> terms2Original;

            //- HD: Por que se normalizan palabras individualmente. El problema es que se normalize_string_against_vocabulary_and_auxiliar cada palabra y estas
            //- normalized_string_against_vocabulary_and_auxiliar, por lo que se forma un conjunto enorme al hacer el producto cartesiano

            Dictionary<string, List<Term>> normalizationHash = new Dictionary<string, List<Term>>();
            string currentDString = null;
            foreach (Term currentTerm in engine.Terms.Values)
            {
                if (currentTerm.State != Cake.Engine.Enums.CAKEElementState.TAGS_CALCULATE_ERROR)
                {
                    currentDString = currentTerm.NormalizedName.Trim();
                    if (InputContainsAnyOfThePhraseIdentificatorSeparators(currentDString))
                    {
                        //- Facilitamos la identificación de la cadena en el debug mode para testear
                        if (string.IsNullOrWhiteSpace(termToIdentifyInDebug) || (!string.IsNullOrWhiteSpace(termToIdentifyInDebug) && string.Compare(currentDString, termToIdentifyInDebug, true) == 0))
                        {
                            allTokens = GetTokens(currentDString);
                            InputInfo = new List<List<string>>();
                            for (int j = 0; j < allTokens.Count(); j++)
                            {
                                if (!string.IsNullOrWhiteSpace(allTokens[j]))
                                {
                                    InputInfo2 = new List<string>();
                                    InputInfo.Add(InputInfo2);

                                    terms2Original = NormalizeWord(normalizationHash, allTokens[j]);
                                    if (terms2Original != null && terms2Original.Count > 0)
                                    {
                                        foreach (Term term2 in terms2Original)
                                        {
                                            normalizedDebugString = term2.NormalizedName;

                                            InputInfo2.Add(normalizedDebugString);
                                        }
                                    }
                                    else
                                    {
                                        InputInfo2.Add(allTokens[j]);
                                    }

                                    normalizedDebugString = null;
                                }
                            }
                            if (allTokens != null)
                            {
                                Array.Clear(allTokens, 0, allTokens.Count());
                            }
                            allTokens = null;
                            InputInfo = Indexer.CalculateCartesianProduct<string>(InputInfo);
                            if (InputInfo != null && InputInfo.Count > 0 && DictionaryIdentifierTerms != null)
                            {
                                foreach (List<string> combination in InputInfo)
                                {
                                    if (combination != null && combination.Count > 0)
                                    {
                                        LoadDictionaryIdentifiersTerms(currentTerm, null, combination, null, false);
                                        LoadHashOfSimpleTerms(combination);
                                    }
                                }
                                foreach (List<string> item in InputInfo)
                                {
                                    item.Clear();
                                }
                                InputInfo.Clear();
                            }
                            InputInfo = null;
                        }
                    }
                }
            }
            if (allTokens != null)
            {
                Array.Clear(allTokens, 0, allTokens.Count());
            }
            allTokens = null;
            normalizedDebugString = null;
            currentDString = null;
            if (InputInfo != null)
            {
                foreach (List<string> item in InputInfo)
                {
                    item.Clear();
                }
                InputInfo.Clear();
                InputInfo = null;
            }
            if (normalizationHash != null && normalizationHash.Count > 0)
            {
                foreach (List<Term> list in normalizationHash.Values)
                {
                    if (list != null)
                    {
                        list.Clear();
                    }
                }
                normalizationHash.Clear();
            }
        }        

        /// <summary>
        /// Wraps normalizer.NormalizeWord with a cache. A null result is not cached, so that word
        /// is normalized again on the next request.
        /// </summary>
        private List<Term> NormalizeWord(Dictionary<string, List<Term>> normalizationHash, string text)
        {
            List<Term> value = null;
            normalizationHash.TryGetValue(text, out value);
            if (value == null)
            {
                value = normalizer.NormalizeWord(text);
                if (value != null)
                {
                    normalizationHash.Add(text, value);
                }
            }
            return value;
        }
        
        #endregion

        /// <summary>
        /// Returns the normalized names of the vocabulary terms that match the text, and never
        /// null: a null normalizer result becomes an empty set. Empty sets are cached too, so each
        /// text reaches the normalizer once per cache.
        /// </summary>
        private HashSet<string> V17_NormalizeWordAgainstVocabulary(Dictionary<string, HashSet<string>> normalizationCache, string text)
        {
            HashSet<string> value = null;
            normalizationCache.TryGetValue(text, out value);
            if (value == null)
            {
                List<Term> fromCakeValue = normalizer.NormalizeWord(text);
                HashSet<string> decodedNormalizationCandidates=new HashSet<string>();
                if(fromCakeValue!=null)
                {
                    foreach (Term term in fromCakeValue)
                    {
                        decodedNormalizationCandidates.Add(term.NormalizedName);
                    }    
                }
                if (decodedNormalizationCandidates != null && !normalizationCache.ContainsKey(text))
                {
                    normalizationCache.Add(text, decodedNormalizationCandidates);
                }
                value = decodedNormalizationCandidates;
            }
            return value;
        }

        /// <summary>
        /// No caching here. Returns null when the normalizer returns null, and a set (possibly
        /// empty) otherwise, so callers check for both.
        /// </summary>
        private HashSet<string> V17_NormalizeWordAgainstAuxiliar(Dictionary<string,Term_Tag> simpleTokensOfCompoundTerms, string text)
        {
            List<string> normalizedWords = normalizer.NormalizeWordInAuxiliarDictionary(text, simpleTokensOfCompoundTerms);
            HashSet<string> decodedNormalizationCandidates = null;
            if (normalizedWords != null)
            {
                decodedNormalizationCandidates = new HashSet<string>();
                foreach (string item in normalizedWords)
                {
                    decodedNormalizationCandidates.Add(item);
                }
            }
            
            return decodedNormalizationCandidates;
        }

        /// <summary>
        /// Union of the vocabulary names and the auxiliary results, cached per text, so each text
        /// is computed once per cache.
        /// </summary>
        private HashSet<string> NormalizeWordAgainstVocabularyAndAuxiliar(Dictionary<string, HashSet<string>> normalizationHash, Dictionary<string, Term_Tag> simpleTokensOfCompoundTerms, string text)
        {
            HashSet<string> value = null;
            normalizationHash.TryGetValue(text, out value);
            if (value == null)
            {
                List<Term> fromCakeValue = normalizer.NormalizeWord(text);
                List<string> fromCakeAuxiliarValue = normalizer.NormalizeWordInAuxiliarDictionary(text, simpleTokensOfCompoundTerms);

                value = new HashSet<string>();
                if (fromCakeValue != null)
                {
                    foreach (Term term in fromCakeValue)
                    {
                        value.Add(term.NormalizedName);
                    }
                }
                if (fromCakeAuxiliarValue != null && fromCakeAuxiliarValue.Count > 0)
                {
                    foreach (string item in fromCakeAuxiliarValue)
                    {
                        value.Add(item);
                    }
                }                

                if (value != null)
                {
                    normalizationHash.Add(text, value);
                }
            }
            return value;
        }

        /// <summary>
        /// Adds the path for one combination: the first token and each longer prefix, joined with a
        /// space (none in Japanese), as null entries, and the full sequence as the term.
        /// [portfolio, manager, tool] adds 'portfolio' and 'portfolio manager' as null and
        /// 'portfolio manager tool' as the term. Existing entries are kept, and a final chain that
        /// already exists goes through SetFinalTermInTermsDictionary. When the given key already
        /// exists, no path is built and that key is resolved directly.
        /// </summary>
        private void LoadDictionaryIdentifiersTerms(Term Term, string key, IEnumerable<string> simpleTermsWithNormalizer, PhraseIdentificatorVerboseItem verboseForTerm, bool composingStopWordsPhraseIdentificator)
        {            
            if (!string.IsNullOrWhiteSpace(key))
            {
                if (DictionaryIdentifierTerms.ContainsKey(key))
                {
                    V17_NumberOfKeysAlreadyExisting++;
                }
            }
            // Only multi-token combinations are loaded, unless the engine is Japanese or creation
            // is focused; a single token then yields only its null first entry, because terms are
            // assigned from the second token onward.
            if ((Term.Engine.NeedsJapaneseTokenizer || simpleTermsWithNormalizer.Count() > 1) | composingStopWordsPhraseIdentificator)
            {
                Term value = null;
                if (key == null || !DictionaryIdentifierTerms.TryGetValue(key, out value))
                {
                    if (DictionarySB == null)
                    {
                        DictionarySB = new StringBuilder();
                    }
                    else 
                    {
                        DictionarySB.Clear();
                    }
                    DictionarySB.Append(simpleTermsWithNormalizer.First());                    

                    if (!DictionaryIdentifierTerms.ContainsKey(DictionarySB.ToString()))
                    {
                        DictionaryIdentifierTerms.Add(DictionarySB.ToString(), null);
                    }
                    
                    // totalTerms counts the combination's tokens, so the last token, and only the
                    // last, receives the term.
                    int totalTerms = simpleTermsWithNormalizer.Count();
                    int currentIndex = 1;
                    string chain = null;
                    foreach (string item in simpleTermsWithNormalizer)
                    {
                        if (currentIndex > 1)
                        {
                            if (!engine.NeedsJapaneseTokenizer)
                            {
                                DictionarySB.Append(Whitespace);
                            }
                            DictionarySB.Append(item);
                            chain = DictionarySB.ToString();
                            if (!DictionaryIdentifierTerms.TryGetValue(chain, out value))
                            {
                                if (currentIndex == totalTerms)
                                {
                                    DictionaryIdentifierTerms.Add(chain, Term);

                                    if (verboseForTerm != null)
                                    {
                                        verboseForTerm.Term_FinalDictionaryEntry = chain;
                                    }
                                }
                                else
                                {
                                    DictionaryIdentifierTerms.Add(chain, null);
                                }
                            }
                            else
                            {
                                if (currentIndex == totalTerms)
                                {
                                    SetFinalTermInTermsDictionary(Term, value, chain);
                                }
                            }
                        }
                        currentIndex++;
                    }
                }
                else
                {
                    SetFinalTermInTermsDictionary(Term, value, key);
                }
            }
        }

        /// <summary>
        /// An entry that holds null takes the term. An entry that already holds a term is
        /// overwritten only when the chain exactly equals the new term's normalized name
        /// (case-sensitive), so a term whose own name is the chain wins over one that reached it
        /// through normalized tokens.
        /// </summary>
        private void SetFinalTermInTermsDictionary(Term Term, Term previousTermForKey, string TermChainOfSB)
        {            
            if (previousTermForKey == null)
            {
                DictionaryIdentifierTerms[TermChainOfSB] = Term;
            }
            else
            {
                if (string.Compare(TermChainOfSB, Term.NormalizedName) == 0)
                {
                    DictionaryIdentifierTerms[TermChainOfSB] = Term;
                }
            }
        }

        /// <summary>
        /// Tokens that match no engine term are registered as nouns in SimpleTermsForNormalization,
        /// which NormalizeCadenaABuscar uses to normalize such tokens in input.
        /// </summary>
        private void LoadHashOfSimpleTerms(List<string> simpleTermsWithNormalizer)
        {
            foreach(string item in simpleTermsWithNormalizer)
            {
                CakeIntegerDictionary<Term> dict = engine.Term(item, false, true);
                if (dict == null || dict.Count == 0)
                {
                    if (!SimpleTermsForNormalization.ContainsKey(item))
                    {
                        SimpleTermsForNormalization.Add(item, engine.NounType);
                    }
                }
            }
        }

        /// <summary>
        /// Splits a term name on the separator regex. When a digit directly followed by a letter
        /// comes after a non-letter, as in 'model 3d', a marker is first placed between the digit
        /// and the letter and the name is cut there, then each piece is split on separators, so
        /// 'model 3d' gives 'model', '3', 'd'.
        /// </summary>
        private string[] GetTokens(string nameTerm)
        {
            List<string> retorno = new List<string>();
            if(!string.IsNullOrWhiteSpace(nameTerm))
            {
                if (Regex.IsMatch(nameTerm, @"([^\p{L}])(?<digit>\d)(?<word>[A-Za-zÁÉÍÓÚÀÈÌÒÙÄËÏÖÜÂÊÎÔÛÑÇáéíóúàèìòùäëïöüâêîôûñç])"))                
                {
                    // The split uses the marker's characters and drops empty entries, leaving the
                    // text before and after each digit-letter cut.
                    string[] array = Regex.Replace(nameTerm, @"(?<digit>\d)(?<word>[A-Za-zÁÉÍÓÚÀÈÌÒÙÄËÏÖÜÂÊÎÔÛÑÇáéíóúàèìòùäëïöüâêîôûñç])", "${digit}~##~${word}").Split("~##~".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (array != null && array.Length > 0)
                    {
                        foreach (string item in array)
                        {
                            // Because the pattern captures, Regex.Split also returns the matched
                            // separators; whitespace entries are removed here.
                            retorno.AddRange(Regex.Split(item, SeparatorsRegex.ToString()).Where(s => !string.IsNullOrWhiteSpace(s)));
                        }
                    }
                }
                else
                {
                    // This branch keeps the captured separators, spaces included, in the result;
                    // the callers skip blank entries.
                    retorno.AddRange(Regex.Split(nameTerm, SeparatorsRegex.ToString()));
                }                
            }
            return retorno.ToArray();
        }

        /// <summary>
        /// Drops every reference and empties the owned collections. CompoundTermsForJP and
        /// NonCompoundTermsForJP are cleared in place, which also empties the objects the caller
        /// passed to the constructor when it supplied them. Afterwards engine, normalizer and the
        /// dictionaries are null, so neither dictionary building nor GeneratePhrases can run.
        /// </summary>
        public void Dispose()
        {
            engine = null;
            VerboseForTerm_LastDictionaryConstruction = null;
            VerboseForLastPhraseGeneration = null;
            _rootTermTag = null;
            normalizer = null;
            termToIdentifyInDebug = null;

            if (CompoundTermsForJP != null) {CompoundTermsForJP.Clear();} CompoundTermsForJP = null;
            if (NonCompoundTermsForJP != null) {NonCompoundTermsForJP.Clear();} NonCompoundTermsForJP = null;

            TokenizerJP_v2 = null;

            SeparatorsRegex = null;

            if (DictionarySB != null)
            {
                DictionarySB.Clear();
            }
            DictionarySB = null;

            if (simpleTokensOfCompoundTerms != null)
            {
                simpleTokensOfCompoundTerms.Clear();
            }
            simpleTokensOfCompoundTerms = null;

            if (normalizationCache != null)
            {
                normalizationCache.Clear();
            }
            normalizationCache = null;

            if (DictionaryIdentifierTerms != null)
            {
                DictionaryIdentifierTerms.Clear();
                DictionaryIdentifierTerms = null;
            }

            if (SimpleTermsForNormalization != null)
            {
                SimpleTermsForNormalization.Clear();
                SimpleTermsForNormalization = null;
            }
        }

        /// <summary>
        /// Empties the phrase dictionary and the simple-term map, and drops the Japanese splits
        /// without clearing them. Until CreateDictionaryIdentifierTerms runs again, dictionary
        /// lookups in GeneratePhrases miss, and that later call, given no splits, recomputes them.
        /// The separator regex and the normalization caches are kept.
        /// </summary>
        public void ClearInternalStructures()
        {
            if (DictionaryIdentifierTerms != null)
            {
                DictionaryIdentifierTerms.Clear();
            }

            if (SimpleTermsForNormalization != null)
            {
                SimpleTermsForNormalization.Clear();
            }

            if (CompoundTermsForJP != null)
            {
                CompoundTermsForJP = null;
            }
            if (NonCompoundTermsForJP != null)
            {
                NonCompoundTermsForJP = null;
            }
        }
    }
}
