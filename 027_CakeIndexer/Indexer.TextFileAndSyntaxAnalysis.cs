using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Cake.Engine;
using Cake.Indexer.PatternsTree;

namespace Cake.Indexer
{
    public partial class Indexer
    {
        /// <summary>
        /// Builds the patterns tree with the patterns of the groups, each pattern with its highest weight among
        /// them; false (tree unchanged) when the groups hold no pattern.
        /// </summary>
        public bool RefreshPatternsTree(List<Pattern_Group> PatternGroups)
        {
            if (PatternGroups == null || !PatternGroups.Any(group => group != null && group.Patterns().Count > 0))
            {
                return false;
            }
            PatternsTree.BuildTree(PatternGroups);
            return true;
        }

        /// <summary>
        /// Indexes the text file at the path into the artifact (a new one of that type, named after the file, when
        /// none is given): the artifact takes the file's text as its content (TextHasChanges tells whether it
        /// held another) and what the patterns find in it. HtmlIndexationResult gets each sentence with the
        /// patterns found in it. Null (nothing done) when there is no file at the path.
        /// </summary>
        public List<AuthoringInfo> IndexTextFile(string FilePath, ArtifactType ArtifactType, ref Artifact Artifact, ref string HtmlIndexationResult, ref bool TextHasChanges)
        {
            if (!File.Exists(FilePath))
            {
                return null;
            }
            string text = File.ReadAllText(FilePath);
            if (Artifact == null)
            {
                Artifact = new Artifact(Engine, Path.GetFileName(FilePath), ArtifactType, FilePath, string.Empty,
                    Engine.WorkingLanguage, false, null, false, null, null, null, null, null, FilePath);
            }
            byte[] content = Encoding.UTF8.GetBytes(text);
            TextHasChanges = Artifact.Snapshot == null || !Artifact.Snapshot.SequenceEqual(content);
            Artifact.Snapshot = content;
            List<AuthoringInfo> result = IndexText(text, Artifact);
            HtmlIndexationResult = GetHtmlIndexationResult(result);
            return result;
        }

        /// <summary>
        /// The syntax analysis of each indexed sentence, in their order: its tokens and the patterns found (with
        /// the complex patterns' parts when asked). Sentences where no pattern was found are left out unless
        /// asked for. The text is the one the sentences come from; each analysis reads its own sentence from its
        /// tokens. Empty when there is nothing indexed.
        /// </summary>
        public static SyntaxAnalysis[] GetSyntaxAnalysissFromAuthoringInfos(List<AuthoringInfo> AuthoringInfos, string Text, bool WithComplexPatterns, bool WithSentencesWithoutPatterns)
        {
            List<SyntaxAnalysis> result = new List<SyntaxAnalysis>();
            if (AuthoringInfos == null)
            {
                return result.ToArray();
            }
            foreach (AuthoringInfo info in AuthoringInfos.Where(info => info != null).OrderBy(info => info.InputPhraseIndex))
            {
                List<RestrictionInfo> patterns = GetValidPatterns(info, WithComplexPatterns);
                if (patterns.Count > 0 || WithSentencesWithoutPatterns)
                {
                    result.Add(new SyntaxAnalysis(info.InputPhrase, patterns));
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// The patterns found in the sentence (those of its complex patterns too when asked), each once.
        /// </summary>
        private static List<RestrictionInfo> GetValidPatterns(AuthoringInfo Info, bool WithComplexPatterns)
        {
            IEnumerable<RestrictionInfo> patterns = Info.ValidPatterns != null ? Info.ValidPatterns.Values.Where(list => list != null).SelectMany(list => list) : Enumerable.Empty<RestrictionInfo>();
            if (WithComplexPatterns && Info.ValidComplexPatterns != null)
            {
                patterns = patterns.Concat(Info.ValidComplexPatterns.Values.SelectMany(complex => complex.Item1));
            }
            return patterns.Where(pattern => pattern != null && pattern.PatternFulfilled != null).Distinct().ToList();
        }

        /// <summary>
        /// Each sentence as a paragraph, followed by the patterns found in it and the text each covers.
        /// </summary>
        private static string GetHtmlIndexationResult(List<AuthoringInfo> AuthoringInfos)
        {
            StringBuilder html = new StringBuilder("<html><body>");
            foreach (AuthoringInfo info in AuthoringInfos)
            {
                html.Append("<p>").Append(WebUtility.HtmlEncode(info.InputPhraseText)).Append("</p><ul>");
                foreach (RestrictionInfo pattern in GetValidPatterns(info, false))
                {
                    html.Append("<li><b>").Append(WebUtility.HtmlEncode(pattern.PatternFulfilled.DescriptionFormat)).Append("</b>: ")
                        .Append(WebUtility.HtmlEncode(AuthoringInfo.GetMatchedTextFromAuthoringInfoAndRestriction(info, pattern))).Append("</li>");
                }
                html.Append("</ul>");
            }
            return html.Append("</body></html>").ToString();
        }
    }
}
