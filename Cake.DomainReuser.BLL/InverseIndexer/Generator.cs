using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;

namespace Cake.DomainReuser.BLL.InverseIndexer
{
    /// <summary>
    /// Runs a transformation. Its links are the artifact's grouped metaproperties: the first of a group holds the
    /// source path as attribute and the target path as value, each "pattern code/slot code[/sub-pattern slot code...]"
    /// (a source of one part is an input value, for model generation). Its term links are the metaproperties of its
    /// terms artifact (value: source term code, attribute: target term code).
    /// A text is indexed sentence by sentence on the source engine; the longest occurrence of a linked source
    /// pattern is written again as each target pattern linked to it: a linked slot takes the words of its source slot
    /// (a linked term replaced by its target term), a fixed word or term stays, a slot with nothing takes the empty
    /// text the generator was given, an optional one is left out.
    /// </summary>
    public class Generator : IDisposable
    {
        /// <summary>
        /// Error code of a run: some sentence matched no source pattern of the transformation.
        /// </summary>
        public const int NoLinkedPatternMatched = 1;

        private readonly CAKEEngine targetEngine;
        private readonly string emptySlotText;
        private readonly bool disposeSourceEngineLicence;
        private readonly List<SlotLink> slotLinks = new List<SlotLink>();
        private readonly Dictionary<Term, Term> termLinks = new Dictionary<Term, Term>();
        private CAKEEngine sourceEngine;
        private Cake.Indexer.Indexer sourceIndexer;

        public Generator(DataStore DataStore, Artifact Transformation, int IndexerConfiguration, int RetrievalConfiguration,
            string EmptySlotText, bool DisposeSourceEngineLicence)
            : this(DataStore, new Transformation(Transformation), IndexerConfiguration, RetrievalConfiguration, EmptySlotText, DisposeSourceEngineLicence)
        {
        }

        /// <summary>
        /// Opens the transformation's source engine (its own engine when it stores no connection) and reads its links.
        /// Throws when the stored source database can't be opened.
        /// </summary>
        public Generator(DataStore DataStore, Transformation Transformation, int IndexerConfiguration, int RetrievalConfiguration,
            string EmptySlotText, bool DisposeSourceEngineLicence)
        {
            targetEngine = DataStore.Engine;
            emptySlotText = EmptySlotText;
            disposeSourceEngineLicence = DisposeSourceEngineLicence;
            Artifact artifact = Transformation != null ? Transformation.Artifact : null;

            sourceEngine = targetEngine;
            if (artifact != null && !string.IsNullOrWhiteSpace(artifact.Comments))
            {
                CAKEEngine target = targetEngine;
                CAKEEngine source = null;
                string error = null;
                if (!InverseIndexerStaticFunctions.LoadEngineFromString(artifact.Comments, ref target, ref source, IndexerConfiguration, RetrievalConfiguration, ref error))
                {
                    throw new InvalidOperationException(error);
                }
                sourceEngine = source;
            }

            if (artifact != null)
            {
                ReadSlotLinks(artifact);
                ReadTermLinks(artifact);
            }

            int configurationId;
            sourceIndexer = new Cake.Indexer.Indexer(sourceEngine, Cake.Indexer.IndexerConfiguration.Load(sourceEngine, (byte)IndexerConfiguration, out configurationId));
            sourceIndexer.RefreshPatternsTree(slotLinks.Where(link => link.SourcePattern != null).Select(link => link.SourcePattern).Distinct().ToList());
        }

        /// <summary>
        /// The input values of the model-generation links, each once; false when there are none.
        /// </summary>
        public bool GetInputsAsString(ref List<string> Values)
        {
            Values = slotLinks.Where(link => link.InputValue != null).Select(link => link.InputValue).Distinct().ToList();
            return Values.Count > 0;
        }

        /// <summary>
        /// The text transformed: for each sentence, one token list per target pattern linked to the source pattern it
        /// matched, ended by a line break. A sentence that matches none is left out, the error code says so, and
        /// with corrections the sentence is written, one a line, to the corrections.
        /// </summary>
        public List<List<InputInfo>> Generate(string Input, bool WithCorrections, ref StringBuilder Corrections, ref int ErrorCode)
        {
            List<List<InputInfo>> result = new List<List<InputInfo>>();
            ErrorCode = 0;
            if (string.IsNullOrWhiteSpace(Input))
            {
                return result;
            }
            foreach (AuthoringInfo sentence in sourceIndexer.IndexText(Input, null))
            {
                RestrictionInfo occurrence = sentence.ValidPatterns.Values.SelectMany(occurrences => occurrences)
                    .Where(o => slotLinks.Any(link => link.SourcePattern == o.PatternFulfilled))
                    .OrderByDescending(o => o.EndIndex - o.StartIndex).ThenBy(o => o.StartIndex).FirstOrDefault();
                if (occurrence == null)
                {
                    ErrorCode = NoLinkedPatternMatched;
                    if (WithCorrections)
                    {
                        if (Corrections == null)
                        {
                            Corrections = new StringBuilder();
                        }
                        Corrections.AppendLine(sentence.OriginalPhraseText);
                    }
                    continue;
                }
                foreach (Pattern target in TargetPatternsOf(occurrence.PatternFulfilled))
                {
                    List<SlotLink> links = slotLinks.Where(link => link.SourcePattern == occurrence.PatternFulfilled && link.TargetPattern == target).ToList();
                    List<InputInfo> tokens = new List<InputInfo>();
                    WritePattern(target, new List<Pattern_SLOT>(), links, slot => SourceTokens(occurrence, slot), tokens);
                    tokens.Add(new InputInfo(Environment.NewLine, null));
                    result.Add(tokens);
                }
            }
            return result;
        }

        /// <summary>
        /// Model generation: the target patterns (all those the transformation links when none are given) written
        /// with the given values in their slots; with stored inputs, a slot given no value takes the input value its
        /// link holds. One token list per pattern, ended by a line break.
        /// </summary>
        public List<List<InputInfo>> Generate(List<Tuple<string, Pattern_SLOT>> Parameters, List<Pattern> TargetPatterns, bool UseStoredInputs, ref StringBuilder Corrections)
        {
            List<List<InputInfo>> result = new List<List<InputInfo>>();
            IEnumerable<Pattern> targets = TargetPatterns ?? slotLinks.Select(link => link.TargetPattern).Distinct();
            foreach (Pattern target in targets)
            {
                List<SlotLink> links = slotLinks.Where(link => link.TargetPattern == target && link.InputValue != null).ToList();
                List<InputInfo> tokens = new List<InputInfo>();
                WritePattern(target, new List<Pattern_SLOT>(), UseStoredInputs ? links : new List<SlotLink>(), slot => null, tokens, Parameters);
                tokens.Add(new InputInfo(Environment.NewLine, null));
                result.Add(tokens);
            }
            return result;
        }

        public void Dispose()
        {
            if (sourceIndexer != null)
            {
                sourceIndexer.Dispose();
                sourceIndexer = null;
            }
            if (sourceEngine != null && sourceEngine != targetEngine)
            {
                sourceEngine.Dispose(disposeSourceEngineLicence);
            }
            sourceEngine = null;
        }

        private IEnumerable<Pattern> TargetPatternsOf(Pattern source)
        {
            return slotLinks.Where(link => link.SourcePattern == source).Select(link => link.TargetPattern).Distinct();
        }

        /// <summary>
        /// Writes the pattern's slots in their order (weight, then position); of alternatives (same complex OR) the
        /// first linked one, else the first. A sub-pattern slot with no link of its own writes its sub-pattern.
        /// </summary>
        private void WritePattern(Pattern pattern, List<Pattern_SLOT> path, List<SlotLink> links, Func<List<Pattern_SLOT>, List<InputInfo>> sourceTokens,
            List<InputInfo> tokens, List<Tuple<string, Pattern_SLOT>> parameters = null)
        {
            List<Pattern_SLOT> ordered = pattern.Pattern_SLOTs.Where(s => s.State != CAKEElementState.Deleted)
                .OrderBy(s => s.Weight).ThenBy(s => s.Position).ToList();
            List<List<Pattern_SLOT>> steps = new List<List<Pattern_SLOT>>();
            foreach (Pattern_SLOT slot in ordered)
            {
                if (steps.Count == 0 || slot.ComplexOr == 0 || slot.ComplexOr != steps.Last()[0].ComplexOr)
                {
                    steps.Add(new List<Pattern_SLOT>());
                }
                steps.Last().Add(slot);
            }
            foreach (List<Pattern_SLOT> step in steps)
            {
                Pattern_SLOT slot = step.FirstOrDefault(s => LinkOf(links, path, s) != null || ParameterOf(parameters, s) != null) ?? step[0];
                List<Pattern_SLOT> slotPath = new List<Pattern_SLOT>(path) { slot };
                SlotLink link = LinkOf(links, path, slot);
                string parameter = ParameterOf(parameters, slot);
                if (parameter != null)
                {
                    tokens.Add(new InputInfo(parameter, slot.TermTagRestriction));
                }
                else if (link != null && link.InputValue != null)
                {
                    tokens.Add(new InputInfo(link.InputValue, slot.TermTagRestriction));
                }
                else if (link != null && link.SourceSlotPath != null)
                {
                    tokens.AddRange(sourceTokens(link.SourceSlotPath).Select(Substitute));
                }
                else if (slot.PatternRestriction != null)
                {
                    WritePattern(slot.PatternRestriction, slotPath, links, sourceTokens, tokens, parameters);
                }
                else if (!string.IsNullOrEmpty(slot.NameRestriction))
                {
                    tokens.Add(new InputInfo(slot.NameRestriction, slot.TermTagRestriction));
                }
                else if (slot.TermRestriction != null)
                {
                    tokens.Add(new InputInfo(slot.TermRestriction, slot.TermRestriction.Name, slot.TermRestriction.Kind));
                }
                else if (!slot.IsOptional)
                {
                    tokens.Add(new InputInfo(emptySlotText, slot.TermTagRestriction));
                }
            }
        }

        private static SlotLink LinkOf(List<SlotLink> links, List<Pattern_SLOT> path, Pattern_SLOT slot)
        {
            return links.FirstOrDefault(link => link.TargetSlotPath.Count == path.Count + 1 && link.TargetSlotPath.Last() == slot &&
                link.TargetSlotPath.Take(path.Count).SequenceEqual(path));
        }

        private static string ParameterOf(List<Tuple<string, Pattern_SLOT>> parameters, Pattern_SLOT slot)
        {
            Tuple<string, Pattern_SLOT> parameter = parameters != null ? parameters.FirstOrDefault(p => p.Item2 == slot) : null;
            return parameter != null ? parameter.Item1 : null;
        }

        /// <summary>
        /// The tokens of the occurrence that fulfilled the source slot (the last of the path), with those of its
        /// sub-pattern's slots when it is a sub-pattern slot, in the sentence's order.
        /// </summary>
        private static List<InputInfo> SourceTokens(RestrictionInfo occurrence, List<Pattern_SLOT> path)
        {
            HashSet<Pattern_SLOT> slots = new HashSet<Pattern_SLOT>();
            Stack<Pattern_SLOT> pending = new Stack<Pattern_SLOT>();
            pending.Push(path.Last());
            while (pending.Count > 0)
            {
                Pattern_SLOT slot = pending.Pop();
                if (slots.Add(slot) && slot.PatternRestriction != null)
                {
                    foreach (Pattern_SLOT subSlot in slot.PatternRestriction.Pattern_SLOTs)
                    {
                        pending.Push(subSlot);
                    }
                }
            }
            return occurrence.ValidSLOTsStackClone
                .Where(entry => slots.Contains(entry.SLOTNode.Pattern_SLOT) && entry.FulfilledInputInfo != null &&
                    entry.CorrelationIndex >= occurrence.StartIndex && entry.CorrelationIndex <= occurrence.EndIndex)
                .OrderBy(entry => entry.CorrelationIndex).Select(entry => entry.FulfilledInputInfo).Distinct().ToList();
        }

        /// <summary>
        /// The token as the target writes it: its term's target term when the transformation links one, else its text.
        /// </summary>
        private InputInfo Substitute(InputInfo token)
        {
            Term target;
            if (token.InputTerm != null && termLinks.TryGetValue(token.InputTerm, out target) && target != null)
            {
                return new InputInfo(target, target.Name, target.Kind);
            }
            return new InputInfo(token.InputTerm, token.OriginalInputText ?? token.InputText, token.InputText, token.GetTermTag());
        }

        private void ReadSlotLinks(Artifact artifact)
        {
            foreach (List<Meta> group in artifact.ComplexMetaProperties)
            {
                Meta paths = group.First();
                if (string.IsNullOrWhiteSpace(paths.TagAsString) || string.IsNullOrWhiteSpace(paths.ValueAsString))
                {
                    continue;
                }
                Pattern targetPattern;
                List<Pattern_SLOT> targetPath = ReadPath(targetEngine, paths.ValueAsString, out targetPattern);
                if (targetPattern == null || targetPath == null)
                {
                    continue;
                }
                string[] sourceParts = paths.TagAsString.Split(InverseIndexerConstants.PathSeparator);
                if (sourceParts.Length == 1)
                {
                    slotLinks.Add(new SlotLink(null, null, targetPattern, targetPath, sourceParts[0]));
                    continue;
                }
                Pattern sourcePattern;
                List<Pattern_SLOT> sourcePath = ReadPath(sourceEngine, paths.TagAsString, out sourcePattern);
                if (sourcePattern != null && sourcePath != null)
                {
                    slotLinks.Add(new SlotLink(sourcePattern, sourcePath, targetPattern, targetPath, null));
                }
            }
        }

        /// <summary>
        /// The slots of a path "pattern/slot[/slot...]" on the engine; null when a part is not a code of it.
        /// </summary>
        private static List<Pattern_SLOT> ReadPath(CAKEEngine engine, string text, out Pattern pattern)
        {
            pattern = null;
            string[] parts = text.Split(InverseIndexerConstants.PathSeparator);
            int code;
            if (parts.Length < 2 || !int.TryParse(parts[0], out code) || (pattern = engine.PatternFromCode(code)) == null)
            {
                return null;
            }
            List<Pattern_SLOT> path = new List<Pattern_SLOT>();
            foreach (string part in parts.Skip(1))
            {
                Pattern_SLOT slot = int.TryParse(part, out code) ? engine.Pattern_SLOTFromCode(code) : null;
                if (slot == null)
                {
                    return null;
                }
                path.Add(slot);
            }
            return path;
        }

        private void ReadTermLinks(Artifact artifact)
        {
            Artifact terms = artifact.get_GetAllSubArtifacts(CAKEArtifactsReferenceType.Father).Values
                .FirstOrDefault(a => a.ArtifactType == targetEngine.TermsGenerationAndTranslationArtifactType);
            if (terms == null)
            {
                return;
            }
            foreach (Meta meta in terms.MetaProperties)
            {
                int source, target;
                // The term-transformation editor keeps a link as four metas: the one of AdditionalInfo -4 holds the
                // source term's code and the target term.
                if (meta.ComplexType == MetadataType.Link)
                {
                    Term sourceTerm = meta.AdditionalInfo == -4 ? sourceEngine.TermFromCode(meta.TagAsInteger) : null;
                    if (sourceTerm != null && meta.ValueAsTerm != null)
                    {
                        termLinks[sourceTerm] = meta.ValueAsTerm;
                    }
                }
                else if (meta.Value != null && meta.Tag != null && int.TryParse(meta.Value.ToString(), out source) && int.TryParse(meta.Tag.ToString(), out target))
                {
                    Term sourceTerm = sourceEngine.TermFromCode(source);
                    if (sourceTerm != null)
                    {
                        termLinks[sourceTerm] = targetEngine.TermFromCode(target);
                    }
                }
            }
        }

        /// <summary>
        /// One slot link: a source slot (or an input value) to a target slot, each with its path from its pattern.
        /// </summary>
        private class SlotLink
        {
            public SlotLink(Pattern SourcePattern, List<Pattern_SLOT> SourceSlotPath, Pattern TargetPattern, List<Pattern_SLOT> TargetSlotPath, string InputValue)
            {
                this.SourcePattern = SourcePattern;
                this.SourceSlotPath = SourceSlotPath;
                this.TargetPattern = TargetPattern;
                this.TargetSlotPath = TargetSlotPath;
                this.InputValue = InputValue;
            }

            public Pattern SourcePattern { get; private set; }

            public List<Pattern_SLOT> SourceSlotPath { get; private set; }

            public Pattern TargetPattern { get; private set; }

            public List<Pattern_SLOT> TargetSlotPath { get; private set; }

            public string InputValue { get; private set; }
        }
    }
}
