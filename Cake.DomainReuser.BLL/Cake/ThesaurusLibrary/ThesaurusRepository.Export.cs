/*
 * Writes thesaurus reports to files. These are plain-text displays (alphabetical entries, indented
 * and numbered hierarchies, keyword indexes, glossaries and statistics), a hyperlinked HTML
 * display, and OWL and SKOS documents in RDF/XML. Each report gets its terms from ReportTerms or
 * Tops for the chosen root, and reads relations through BroaderOf, NarrowerOf, RelatedOf and
 * SynonymsOf. Private helpers turn terms into lines, words and identifiers. Nothing is written
 * until the whole text or document is built. The hyperlinked export raises progress through
 * Reported, and Export_Hierarchy raises only the finish event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Cake.Engine;

namespace Cake.ThesaurusLibrary
{
    /// <summary>
    /// The thesaurus reports (ISO 25964 displays): alphabetical, hierarchical, permuted (KWOC, KWIC), glossaries,
    /// statistics, OWL and SKOS. A root term limits a report to that term and the terms below it.
    /// </summary>
    public partial class ThesaurusRepository
    {
        /// <summary>
        /// This is one indentation step: one per level in hierarchies, and one before relation
        /// lines and keyword entries.
        /// </summary>
        private const string Indent = "  ";

        public void Export_Alphabetical(string fileName, Term rootTerm)
        {
            // Entries are joined by a single newline, so no blank line separates one term's entry
            // from the next.
            File.WriteAllText(fileName, string.Join(Environment.NewLine, ReportTerms(rootTerm).Select(EntryLines)), Encoding.UTF8);
        }

        public void Export_AlphabeticalHyperlinked(string fileName, Term rootTerm)
        {
            StringBuilder html = new StringBuilder("<html><body>");
            foreach (Term term in Reported(rootTerm, "Alphabetical"))
            {
                // Each term's anchor is "t" plus its InternalCode, and relation links point at the
                // same form. Names are HTML-encoded so characters such as < or & cannot break the
                // markup.
                html.AppendFormat("<p><a name=\"t{0}\"><b>{1}</b></a><br/>", term.InternalCode, WebUtility.HtmlEncode(term.NormalizedNameFormat));
                foreach (var line in Relations(term))
                {
                    html.AppendFormat("{0}: <a href=\"#t{1}\">{2}</a><br/>", line.Item1, line.Item2.InternalCode, WebUtility.HtmlEncode(line.Item2.NormalizedNameFormat));
                }
                html.Append("</p>");
            }
            // The closing tags are appended only after all terms, so the HTML is complete only
            // once the loop ends.
            File.WriteAllText(fileName, html.Append("</body></html>").ToString(), Encoding.UTF8);
        }

        public void Export_Hierarchy(string fileName, Term rootTerm, bool showCluster)
        {
            StringBuilder text = new StringBuilder();
            foreach (Term top in Tops(rootTerm))
            {
                // Each top gets a fresh written set, so a term reachable from two tops appears
                // under each, but only once within one tree. A null number means no numbering.
                WriteTree(text, top, 0, null, showCluster, new HashSet<Term>());
            }
            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
            RaiseFinished(string.Empty);
        }

        public void Export_IndexedHierarchy(string fileName, Term rootTerm, bool includeClassificationCode, ref string message)
        {
            StringBuilder text = new StringBuilder();
            int index = 0;
            foreach (Term top in Tops(rootTerm))
            {
                // Tops are numbered 1, 2, 3 in order, and WriteTree extends the numbers to 1.1,
                // 1.2 and so on. Clusters are never shown in this display.
                WriteTree(text, top, 0, (++index).ToString(CultureInfo.InvariantCulture), false, new HashSet<Term>(), includeClassificationCode);
            }
            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
        }

        public void Export_Kwoc(ref string fileName, Term rootTerm)
        {
            List<Term> terms = ReportTerms(rootTerm);
            StringBuilder text = new StringBuilder();
            foreach (var word in Keywords(terms))
            {
                // The keyword heading is upper-cased in the current culture, and its terms follow
                // on indented lines in report order.
                text.AppendLine(word.Key.ToUpper(CultureInfo.CurrentCulture));
                foreach (Term term in word.Value)
                {
                    text.AppendLine(Indent + term.NormalizedNameFormat);
                }
            }
            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
        }

        public void Export_Kwic(string fileName, Term rootTerm)
        {
            List<string> lines = new List<string>();
            foreach (Term term in ReportTerms(rootTerm))
            {
                string[] words = Words(term.NormalizedNameFormat);
                for (int i = 0; i < words.Length; i++)
                {
                    string after = string.Join(" ", words.Skip(i));
                    string before = string.Join(" ", words.Take(i));
                    // For "data base design" the lines are "data base design", "base design /
                    // data" and "design / data base". A term with no words adds no line.
                    lines.Add(before.Length == 0 ? after : after + " / " + before);
                }
            }
            // All lines from all terms are sorted together, ignoring case, so each word appears at
            // its own place in the alphabet.
            File.WriteAllLines(fileName, lines.OrderBy(l => l, StringComparer.CurrentCultureIgnoreCase), Encoding.UTF8);
        }

        public void Export_Glossary(string fileName, Term rootTerm)
        {
            // A term without a scope note gives a line ending in ": ".
            File.WriteAllLines(fileName, ReportTerms(rootTerm).Select(t => t.NormalizedNameFormat + ": " + Note(t)), Encoding.UTF8);
        }

        /// <summary>
        /// The glossary with each note cut to its first sentence.
        /// </summary>
        public void Export_SummarizedGlossary(string fileName, Term rootTerm)
        {
            // Splitting at the first ". " into at most two parts keeps the first. "A tool. Used
            // for X." gives "A tool", while "A tool." has no ". " and is kept whole, period
            // included.
            File.WriteAllLines(fileName, ReportTerms(rootTerm).Select(t => t.NormalizedNameFormat + ": " + Note(t).Split(new[] { ". " }, 2, StringSplitOptions.None)[0]), Encoding.UTF8);
        }

        public void Export_StatisticReport(ref string fileName)
        {
            // The statistics are refreshed first, so the figures reflect the current thesaurus.
            ThesaurusStatistics.Refresh(null, null);
            ThesaurusStatistics s = ThesaurusStatistics;
            // Averages use the invariant "N" format, two decimals with digit grouping, so 1234.5
            // prints as "1,234.50".
            File.WriteAllLines(fileName, new[]
            {
                "Terms: " + s.TotalNumberOfTerms, "Top terms: " + s.TotalNumberOfTopTerms, "Children: " + s.TotalNumberOfChildren,
                "Synonyms per term: " + s.AverageOfSynonyms.ToString("N", CultureInfo.InvariantCulture),
                "Relationships per term: " + s.AverageOfRelationships.ToString("N", CultureInfo.InvariantCulture),
                "Term suggestions: " + s.NumberSuggestionTerms, "Relationship suggestions: " + s.NumberSuggestionRelationships
            }, Encoding.UTF8);
        }

        /// <summary>
        /// OWL in RDF/XML: a class per preferred term (label, synonyms as alternative labels), subclass of its
        /// broader terms. The template, when given, is the document the classes are added to.
        /// </summary>
        public void Export_Owl(string fileName, Term rootTerm, ref string message, string templateFile)
        {
            XNamespace rdf = "http://www.w3.org/1999/02/22-rdf-syntax-ns#", rdfs = "http://www.w3.org/2000/01/rdf-schema#", owl = "http://www.w3.org/2002/07/owl#";
            // The template is used only when the name is non-empty and the file exists. Otherwise
            // a new RDF root declares the three prefixes. Classes are appended to whichever root
            // results.
            XDocument doc = !string.IsNullOrEmpty(templateFile) && File.Exists(templateFile) ? XDocument.Load(templateFile)
                : new XDocument(new XElement(rdf + "RDF", new XAttribute(XNamespace.Xmlns + "rdf", rdf), new XAttribute(XNamespace.Xmlns + "rdfs", rdfs), new XAttribute(XNamespace.Xmlns + "owl", owl)));
            foreach (Term term in ReportTerms(rootTerm))
            {
                // The fragment identifier is "#" plus Id, for example "#T12". Synonyms become rdfs
                // comment elements and broader terms become subClassOf references, so one class
                // can have several parents.
                doc.Root.Add(new XElement(owl + "Class", new XAttribute(rdf + "about", "#" + Id(term)),
                    new XElement(rdfs + "label", term.NormalizedNameFormat),
                    SynonymsOf(term).Select(s => new XElement(rdfs + "comment", s.NormalizedNameFormat)),
                    BroaderOf(term).Select(b => new XElement(rdfs + "subClassOf", new XAttribute(rdf + "resource", "#" + Id(b))))));
            }
            doc.Save(fileName);
        }

        /// <summary>
        /// SKOS in RDF/XML: a concept per preferred term with its label, synonyms, broader, narrower and related
        /// concepts; the base URI prefixes the concepts' names.
        /// </summary>
        public void Export_SkosRdfXml(string fileName, Term rootTerm, string baseUri, ref string message)
        {
            XNamespace rdf = "http://www.w3.org/1999/02/22-rdf-syntax-ns#", skos = "http://www.w3.org/2004/02/skos/core#";
            XElement root = new XElement(rdf + "RDF", new XAttribute(XNamespace.Xmlns + "rdf", rdf), new XAttribute(XNamespace.Xmlns + "skos", skos));
            foreach (Term term in ReportTerms(rootTerm))
            {
                // The base URI is used exactly as given, so "voc" and term 12 give "voc#T12". The
                // same form is used for references to broader, narrower and related concepts.
                root.Add(new XElement(skos + "Concept", new XAttribute(rdf + "about", baseUri + "#" + Id(term)),
                    new XElement(skos + "prefLabel", term.NormalizedNameFormat),
                    SynonymsOf(term).Select(s => new XElement(skos + "altLabel", s.NormalizedNameFormat)),
                    BroaderOf(term).Select(t => new XElement(skos + "broader", new XAttribute(rdf + "resource", baseUri + "#" + Id(t)))),
                    NarrowerOf(term).Select(t => new XElement(skos + "narrower", new XAttribute(rdf + "resource", baseUri + "#" + Id(t)))),
                    RelatedOf(term).Select(t => new XElement(skos + "related", new XAttribute(rdf + "resource", baseUri + "#" + Id(t))))));
            }
            new XDocument(root).Save(fileName);
        }

        private IEnumerable<Term> Reported(Term rootTerm, string status)
        {
            // The list is built once, so its count can be given to RaiseStarted before any term is
            // yielded.
            List<Term> terms = ReportTerms(rootTerm);
            RaiseStarted(status, terms.Count);
            foreach (Term term in terms)
            {
                yield return term;
                // RaiseNext runs only when the caller asks for the next term, that is after it has
                // finished with this one.
                RaiseNext();
            }
            // This is reached only if the caller enumerates every term. Breaking off early or
            // throwing skips the finish event.
            RaiseFinished(string.Empty);
        }

        private List<Term> Tops(Term rootTerm)
        {
            // With a root, the root is the only top. Otherwise the tops are the report's terms
            // that have no broader term.
            return rootTerm != null ? new List<Term> { rootTerm } : ReportTerms(null).Where(t => !BroaderOf(t).Any()).ToList();
        }

        private string EntryLines(Term term)
        {
            // A term "Cars" with broader "Vehicles" gives "Cars", then a new line with "  BT:
            // Vehicles".
            return term.NormalizedNameFormat + string.Concat(Relations(term).Select(r => Environment.NewLine + Indent + r.Item1 + ": " + r.Item2.NormalizedNameFormat));
        }

        /// <summary>
        /// The term's lines of the alphabetical display: SN, BT, NT, RT, UF.
        /// </summary>
        private IEnumerable<Tuple<string, Term>> Relations(Term term)
        {
            // The groups come in the order BT, NT, RT, UF. Within each group, terms keep the order
            // their lookup returns.
            return BroaderOf(term).Select(t => Tuple.Create("BT", t))
                .Concat(NarrowerOf(term).Select(t => Tuple.Create("NT", t)))
                .Concat(RelatedOf(term).Select(t => Tuple.Create("RT", t)))
                .Concat(SynonymsOf(term).Select(t => Tuple.Create("UF", t)));
        }

        private void WriteTree(StringBuilder text, Term term, int level, string number, bool showCluster, HashSet<Term> written, bool classificationCode = false)
        {
            // Add returns false for a term already written in this tree, which stops cycles and
            // repeated subtrees.
            if (!written.Add(term))
            {
                return;
            }
            string code = classificationCode && !string.IsNullOrEmpty(term.ClassificationCode) ? term.ClassificationCode + " " : string.Empty;
            string clusters = showCluster && term.Clusters != null && term.Clusters.Count > 0 ? " [" + string.Join(", ", term.Clusters.Select(c => c.Name)) + "]" : string.Empty;
            // A line is the indent, the number, the code, the name and the clusters. At level 1
            // with number "2.1", code "A1" and cluster "C", this gives "  2.1 A1 Name [C]".
            text.AppendLine(string.Concat(Enumerable.Repeat(Indent, level)) + (number == null ? string.Empty : number + " ") + code + term.NormalizedNameFormat + clusters);
            int index = 0;
            // Synonyms are left out of the hierarchy, and siblings are sorted by name ignoring
            // case.
            foreach (Term child in NarrowerOf(term).Where(t => !t.IsSynonym).OrderBy(t => t.NormalizedNameFormat, StringComparer.CurrentCultureIgnoreCase))
            {
                WriteTree(text, child, level + 1, number == null ? null : number + "." + (++index).ToString(CultureInfo.InvariantCulture), showCluster, written, classificationCode);
            }
        }

        private static SortedDictionary<string, List<Term>> Keywords(IEnumerable<Term> terms)
        {
            // The case-insensitive comparer puts "Data" and "data" under one heading and keeps the
            // headings sorted.
            SortedDictionary<string, List<Term>> words = new SortedDictionary<string, List<Term>>(StringComparer.CurrentCultureIgnoreCase);
            foreach (Term term in terms)
            {
                // Distinct lists a term once under a word, even when the word occurs twice in its
                // name.
                foreach (string word in Words(term.NormalizedNameFormat).Distinct(StringComparer.CurrentCultureIgnoreCase))
                {
                    if (!words.TryGetValue(word, out List<Term> list))
                    {
                        words[word] = list = new List<Term>();
                    }
                    list.Add(term);
                }
            }
            return words;
        }

        private static string[] Words(string name)
        {
            // Names are split at spaces, hyphens, underscores and slashes, with empty pieces
            // dropped. A null name gives no words.
            return (name ?? string.Empty).Split(new[] { ' ', '-', '_', '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string Note(Term term)
        {
            return term.ScopeNote ?? string.Empty;
        }

        private static string Id(Term term)
        {
            // Invariant formatting keeps identifiers free of culture-specific digit grouping, so
            // term 1234 is always "T1234".
            return "T" + term.InternalCode.ToString(CultureInfo.InvariantCulture);
        }
    }
}
