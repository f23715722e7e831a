using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Privara.Windows.MVVM.ViewModels;

namespace KnowledgeManager.PL.Acc
{
    /// <summary>
    /// A row of the change preview: a term change of one metadata view, what was done (Action), what changed,
    /// the view's semantics, the term, its clusters and its place (Breadcrumb), and whether it is sent.
    /// </summary>
    public class ChangeForPreview : ViewModelBase
    {
        private const string PathSeparator = " > ";

        private bool isChecked = true;

        /// <summary>
        /// A term added to or taken from a relationship of the view: its place is the relationship's sides
        /// (its parent path when it is in none).
        /// </summary>
        public ChangeForPreview(KE ke, string actionLabel, string semanticLabel)
            : this(ke.Term, actionLabel, semanticLabel)
        {
            if (ke.RSHP != null)
            {
                Breadcrumb = string.Join(PathSeparator, ke.RSHP.KEs.Where(k => k.Concept_order > 0 && k.Term != null).OrderBy(k => k.Concept_order).Select(k => k.Term.NormalizedNameFormat));
            }
        }

        /// <summary>
        /// A modified term: the changes read from the compared term to this one.
        /// </summary>
        public ChangeForPreview(Term term, ModifiedCMElement modified, string actionLabel, string semanticLabel)
            : this(term, actionLabel, semanticLabel)
        {
            Changes = DescribeChanges(modified == null ? null : modified.ComparedElement as Term, term);
        }

        private ChangeForPreview(Term term, string actionLabel, string semanticLabel)
        {
            Action = actionLabel;
            Semantic = semanticLabel;
            Changes = string.Empty;
            Element = term == null ? string.Empty : term.NormalizedNameFormat;
            Cluster = term == null ? string.Empty : term.All_Clusters_As_String;
            Breadcrumb = ParentPath(term);
        }

        public string Action { get; private set; }

        public string Changes { get; private set; }

        public string Semantic { get; private set; }

        public string Element { get; private set; }

        public string Cluster { get; private set; }

        public string Breadcrumb { get; private set; }

        /// <summary>
        /// Whether the change is sent; every change is at first.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// The term's path from its root through its first parents, the term last; a parent met twice ends it.
        /// </summary>
        private static string ParentPath(Term term)
        {
            List<string> path = new List<string>();
            HashSet<Term> seen = new HashSet<Term>();
            for (Term current = term; current != null && seen.Add(current); current = current.Parents.FirstOrDefault())
            {
                path.Insert(0, current.NormalizedNameFormat);
            }
            return string.Join(PathSeparator, path);
        }

        private static string DescribeChanges(Term before, Term after)
        {
            if (before == null || after == null)
            {
                return string.Empty;
            }
            List<string> changes = new List<string>();
            if (before.NormalizedNameFormat != after.NormalizedNameFormat)
            {
                changes.Add(string.Format("Name: {0} -> {1}", before.NormalizedNameFormat, after.NormalizedNameFormat));
            }
            if (before.All_Clusters_As_String != after.All_Clusters_As_String)
            {
                changes.Add(string.Format("Clusters: {0} -> {1}", before.All_Clusters_As_String, after.All_Clusters_As_String));
            }
            if (ParentPath(before) != ParentPath(after))
            {
                changes.Add(string.Format("Path: {0} -> {1}", ParentPath(before), ParentPath(after)));
            }
            return string.Join("; ", changes);
        }
    }
}
