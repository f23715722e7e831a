using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;

namespace Cake.ThesaurusLibrary
{
    public partial class ThesaurusRepository
    {
        private ThesaurusStatistics thesaurusStatistics;

        public event EventHandler ProcessNextItem;

        public event SetStatusEventHandler SetStatus;

        public ThesaurusStatistics ThesaurusStatistics
        {
            get { return thesaurusStatistics ?? (thesaurusStatistics = new ThesaurusStatistics(this)); }
        }

        /// <summary>
        /// The export's report-domain list: a placeholder entry (no term) first, then the top terms by name.
        /// </summary>
        public List<RootTermItem> GetRootTermsForComboBox()
        {
            List<RootTermItem> items = new List<RootTermItem> { new RootTermItem(My.Resources.Resources.SELECT_REPORT_DOMAIN, null) };
            items.AddRange(RootTerms.OrderBy(t => t.NormalizedNameFormat, StringComparer.CurrentCultureIgnoreCase)
                .Select(t => new RootTermItem(t.NormalizedNameFormat, t)));
            return items;
        }

        /// <summary>
        /// The terms that stand in the thesaurus' relationships.
        /// </summary>
        internal IEnumerable<Term> ThesaurusTerms()
        {
            return LiveRshps().SelectMany(r => r.KEs).Select(ke => ke.Term).Where(t => t != null).Distinct();
        }

        internal IEnumerable<Term> SynonymsOf(Term term)
        {
            return ThesaurusTerms().Where(t => t.HeadTerms.Contains(term));
        }

        internal int RelationshipCount()
        {
            return LiveRshps().Count();
        }

        /// <summary>
        /// Terms related to the term by an association (either side).
        /// </summary>
        internal IEnumerable<Term> RelatedOf(Term term)
        {
            return LiveRshps().Where(r => r.Kind == Engine.Semantics_AssociationType)
                .Select(r => Side(r, 1) == term ? Side(r, 2) : Side(r, 2) == term ? Side(r, 1) : null)
                .Where(t => t != null).Distinct();
        }

        /// <summary>
        /// Broader terms of the term (its parents that are not only associated to it).
        /// </summary>
        internal IEnumerable<Term> BroaderOf(Term term)
        {
            List<Term> related = RelatedOf(term).ToList();
            return term.Parents.Where(p => !related.Contains(p)).Distinct();
        }

        internal IEnumerable<Term> NarrowerOf(Term term)
        {
            return ThesaurusTerms().Where(t => BroaderOf(t).Contains(term));
        }

        /// <summary>
        /// The preferred terms of the report: all of the thesaurus, or the root term and the terms below it.
        /// </summary>
        internal List<Term> ReportTerms(Term rootTerm)
        {
            IEnumerable<Term> terms;
            if (rootTerm == null)
            {
                terms = ThesaurusTerms();
            }
            else
            {
                HashSet<Term> below = new HashSet<Term> { rootTerm };
                Queue<Term> pending = new Queue<Term>(below);
                while (pending.Count > 0)
                {
                    foreach (Term child in NarrowerOf(pending.Dequeue()).Where(below.Add))
                    {
                        pending.Enqueue(child);
                    }
                }
                terms = below;
            }
            return terms.Where(t => !t.IsSynonym).OrderBy(t => t.NormalizedNameFormat, StringComparer.CurrentCultureIgnoreCase).ToList();
        }

        private void RaiseStarted(string status, int items)
        {
            ProcessStarted?.Invoke(this, status, items);
        }

        private void RaiseNext()
        {
            ProcessNextItem?.Invoke(this, EventArgs.Empty);
        }

        private void RaiseFinished(string status)
        {
            SetStatus?.Invoke(this, status);
            ProcessFinished?.Invoke(this, EventArgs.Empty);
        }
    }
}
