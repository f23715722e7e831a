using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Cake.Engine;

namespace OSLC.Km.Parsers.UnstructuredInfo
{
    /// <summary>
    /// Reads an unstructured text into SRL artifacts: its paragraphs (separated by blank lines), each an artifact of
    /// type Paragraph, kept as the metamodel's regular expression selects them (all of them without a metamodel),
    /// with the metamodel's strings to remove taken out.
    /// </summary>
    public partial class TrcTextProcessor
    {
        private const string CharacterSeparator = "<SQACHARACTERSEPARATOR>";
        private const int RegularExpressionType = 1;

        /// <summary>
        /// The file's text units: per file, per paragraph number (from 1) its text and its artifact. Extraction by
        /// the engine's pattern groups is not done here: a metamodel asking for it is refused.
        /// </summary>
        public Dictionary<string, Dictionary<int, Tuple<string, SRL.Artifact>>> ParseUnstructuredFile(string filePath, string metamodelFilePath, CAKEEngine engine, bool onlyStructure)
        {
            UnstructuredModelData.TypeParseRow rule = ReadRule(metamodelFilePath);
            if (rule != null && !rule.IsNull("Type") && rule.Type != RegularExpressionType)
            {
                throw new NotSupportedException("Text units are extracted by a regular expression only.");
            }
            Regex selection = rule == null || rule.IsRegExpNull() || string.IsNullOrEmpty(rule.RegExp) ? null : new Regex(rule.RegExp);
            string[] toRemove = rule == null || rule.IsCharacterToRemoveNull() ? new string[0] : rule.CharacterToRemove.Split(new[] { CharacterSeparator }, StringSplitOptions.RemoveEmptyEntries);
            string level = TextualParsingEnums.Level.Paragraph.ToString();

            Dictionary<int, Tuple<string, SRL.Artifact>> units = new Dictionary<int, Tuple<string, SRL.Artifact>>();
            string[] paragraphs = Regex.Split(File.ReadAllText(filePath), @"\r?\n\s*\r?\n");
            for (int number = 1; number <= paragraphs.Length; number++)
            {
                string text = toRemove.Aggregate(paragraphs[number - 1], (current, remove) => current.Replace(remove, string.Empty)).Trim();
                if (text.Length > 0 && (selection == null || selection.IsMatch(text)))
                {
                    units.Add(number, new Tuple<string, SRL.Artifact>(text, new SRL.Artifact(text) { Type = level }));
                }
            }
            return new Dictionary<string, Dictionary<int, Tuple<string, SRL.Artifact>>> { { filePath, units } };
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
