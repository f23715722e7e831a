using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Cake.Engine;
using Cake.Indexer;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Oslc.Km.Rshp2CakeParser.Visitor;

namespace OSLC.Km.Parsers.UnstructuredInfo
{
    /// <summary>
    /// Reads an unstructured text into SRL artifacts: its paragraphs (separated by blank lines; a Word document's
    /// paragraphs, those in its tables when the metamodel processes tables), each an artifact of type Paragraph, with
    /// the metamodel's strings to remove taken out. A paragraph is kept (all of them without a metamodel) when it
    /// contains a match of the metamodel's regular expression (read with the textual extraction), contains a sentence
    /// that one of its patterns or pattern groups matches (unless its filter takes no patterns) and none that its
    /// anti-patterns match. When the metamodel processes the units as SRL, each holds the terms and relationships
    /// that its indexing patterns find; a Word paragraph's style is kept as its metaproperty Style when asked.
    /// </summary>
    public partial class TrcTextProcessor
    {
        private const string CharacterSeparator = "<SQACHARACTERSEPARATOR>";

        /// <summary>
        /// The file's text units: per file, per paragraph number (from 1) its text and its artifact. The patterns are
        /// the engine's, by the codes the metamodel keeps.
        /// </summary>
        public Dictionary<string, Dictionary<int, Tuple<string, SRL.Artifact>>> ParseUnstructuredFile(string filePath, string metamodelFilePath, CAKEEngine engine, bool onlyStructure)
        {
            UnstructuredModelData.TypeParseRow rule = ReadRule(metamodelFilePath);
            bool textual = rule == null || string.IsNullOrEmpty(rule.ExtractorType) || rule.ExtractorType == ((int)TextualParsingEnums.ExtractionMethod.Textual).ToString();
            Regex selection = rule == null || !textual || rule.IsRegExpNull() || string.IsNullOrEmpty(rule.RegExp) ? null : new Regex(rule.RegExp);
            string[] toRemove = rule == null || rule.IsCharacterToRemoveNull() ? new string[0] : rule.CharacterToRemove.Split(new[] { CharacterSeparator }, StringSplitOptions.RemoveEmptyEntries);
            bool filterByPatterns = rule != null && rule.TypeMatchFIlter != ((int)TextualParsingEnums.FilterType.NoPatterns).ToString();
            Indexer patterns = filterByPatterns ? PatternsIndexer(engine, rule.Pattern) : null;
            Indexer antiPatterns = rule != null ? PatternsIndexer(engine, rule.AntiPattern) : null;
            Indexer indexing = rule != null && !rule.IsIsArtifactNull() && rule.IsArtifact && !onlyStructure ? PatternsIndexer(engine, rule.PatternIndexing) : null;
            bool processTables = false;
            bool processStyles = rule != null && !rule.IsProcessStylesNull() && rule.ProcessStyles;
            if (rule != null && !rule.IsProcessTablesNull())
            {
                bool.TryParse(rule.ProcessTables, out processTables);
            }
            string level = TextualParsingEnums.Level.Paragraph.ToString();

            Dictionary<int, Tuple<string, SRL.Artifact>> units = new Dictionary<int, Tuple<string, SRL.Artifact>>();
            List<Tuple<string, string>> paragraphs = ReadParagraphs(filePath, processTables);
            for (int number = 1; number <= paragraphs.Count; number++)
            {
                string text = toRemove.Aggregate(paragraphs[number - 1].Item1, (current, remove) => current.Replace(remove, string.Empty)).Trim();
                if (text.Length > 0 && (selection == null || selection.IsMatch(text)) && (patterns == null || Matches(patterns, text)) && (antiPatterns == null || !Matches(antiPatterns, text)))
                {
                    SRL.Artifact artifact = new SRL.Artifact(text);
                    if (indexing != null)
                    {
                        Artifact indexed = engine.AddArtifact(text);
                        indexing.IndexText(text, indexed);
                        artifact = new Cake2OSLCRSHP(engine, false).Visit(indexed);
                    }
                    artifact.Type = level;
                    if (processStyles && paragraphs[number - 1].Item2 != null)
                    {
                        artifact.MetaProperties.Add(new SRL.MetaProperty("Style", paragraphs[number - 1].Item2));
                    }
                    units.Add(number, new Tuple<string, SRL.Artifact>(text, artifact));
                }
            }
            return new Dictionary<string, Dictionary<int, Tuple<string, SRL.Artifact>>> { { filePath, units } };
        }

        /// <summary>
        /// The paragraphs with their style: a Word document's (those in tables when asked), a text's by blank lines.
        /// </summary>
        private static List<Tuple<string, string>> ReadParagraphs(string filePath, bool processTables)
        {
            if (!string.Equals(Path.GetExtension(filePath), ".docx", StringComparison.OrdinalIgnoreCase))
            {
                return Regex.Split(File.ReadAllText(filePath), @"\r?\n\s*\r?\n").Select(text => new Tuple<string, string>(text, null)).ToList();
            }
            using (WordprocessingDocument document = WordprocessingDocument.Open(filePath, false))
            {
                return document.MainDocumentPart.Document.Body.Descendants<Paragraph>()
                    .Where(paragraph => processTables || !paragraph.Ancestors<Table>().Any())
                    .Select(paragraph => new Tuple<string, string>(paragraph.InnerText, paragraph.ParagraphProperties?.ParagraphStyleId?.Val?.Value))
                    .ToList();
            }
        }

        /// <summary>
        /// An indexer of the engine's patterns and the patterns of its pattern groups that the metamodel's list names
        /// (null for an empty list).
        /// </summary>
        private static Indexer PatternsIndexer(CAKEEngine engine, string serializedPatterns)
        {
            if (string.IsNullOrEmpty(serializedPatterns))
            {
                return null;
            }
            if (engine == null)
            {
                throw new ArgumentNullException("engine", "The metamodel's patterns are read from the engine that holds them.");
            }
            List<CustomSerializableEnginePatternGroup> items;
            using (XmlReader reader = XmlReader.Create(new StringReader(serializedPatterns), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                items = (List<CustomSerializableEnginePatternGroup>)new XmlSerializer(typeof(List<CustomSerializableEnginePatternGroup>)).Deserialize(reader);
            }
            List<Pattern> patterns = items.Where(item => item.Type == (int)CustomSerializableEnginePatternGroup.PatternType.Pattern).Select(item => engine.PatternFromCode(item.Code))
                .Concat(items.Where(item => item.Type == (int)CustomSerializableEnginePatternGroup.PatternType.Pattern_Group).Select(item => engine.Pattern_GroupFromCode(item.Code)).Where(group => group != null).SelectMany(group => group.Patterns().Keys))
                .Where(pattern => pattern != null).Distinct().ToList();
            if (patterns.Count == 0)
            {
                return null;
            }
            Indexer indexer = new Indexer(engine, null);
            indexer.RefreshPatternsTree(patterns);
            return indexer;
        }

        /// <summary>
        /// Whether a sentence of the text contains a match of one of the indexer's patterns.
        /// </summary>
        private static bool Matches(Indexer indexer, string text)
        {
            return indexer.IndexText(text, null).Any(info => info.ValidPatterns != null && info.ValidPatterns.Count > 0);
        }

        private static UnstructuredModelData.TypeParseRow ReadRule(string metamodelFilePath)
        {
            if (string.IsNullOrWhiteSpace(metamodelFilePath) || !File.Exists(metamodelFilePath))
            {
                return null;
            }
            UnstructuredModelData metamodel = new UnstructuredModelData();
            using (XmlReader reader = XmlReader.Create(metamodelFilePath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                metamodel.ReadXml(reader);
            }
            return metamodel.TypeParse.FirstOrDefault();
        }
    }
}
