using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL.InverseIndexer
{
    /// <summary>
    /// Clusters made from the stemming substitutes (the transformations tab's "clusters from substitutes"): a term whose
    /// name ends with a suffix (or begins with a prefix) that has substitutes is a form of the stem got by putting the
    /// substitute's text in the affix's place (the text marking an empty substitute stands for none); when the engine
    /// has a term of that stem, both terms are added to the cluster named by the stem, made when missing.
    /// </summary>
    public static class ClusterFromSubstitutes
    {
        /// <summary>
        /// Makes the clusters; returns how many terms were added to one.
        /// </summary>
        public static int CreateClusterFromSubstitute(CAKEEngine engine, string emptySubstitute)
        {
            int added = 0;
            if (engine == null)
            {
                return added;
            }
            List<Term> terms = engine.Terms.Values.Where(term => term.State != CAKEElementState.Deleted && !string.IsNullOrEmpty(term.Name)).ToList();
            Dictionary<string, Term> termsByName = new Dictionary<string, Term>(StringComparer.CurrentCultureIgnoreCase);
            foreach (Term term in terms)
            {
                if (!termsByName.ContainsKey(term.Name))
                {
                    termsByName.Add(term.Name, term);
                }
            }
            foreach (Substitute substitute in engine.Substitutes.Values.Where(s => s.State != CAKEElementState.Deleted && s.Affix != null && !string.IsNullOrEmpty(s.Affix.Item)))
            {
                string affix = substitute.Affix.Item;
                bool isPrefix = string.Equals(substitute.Affix.Type, "P", StringComparison.OrdinalIgnoreCase);
                string replacement = substitute.Substitute == null || substitute.Substitute == emptySubstitute ? string.Empty : substitute.Substitute;
                foreach (Term term in terms)
                {
                    string name = term.Name;
                    if (name.Length <= affix.Length)
                    {
                        continue;
                    }
                    string stem;
                    if (isPrefix && name.StartsWith(affix, StringComparison.CurrentCultureIgnoreCase))
                    {
                        stem = replacement + name.Substring(affix.Length);
                    }
                    else if (!isPrefix && name.EndsWith(affix, StringComparison.CurrentCultureIgnoreCase))
                    {
                        stem = name.Substring(0, name.Length - affix.Length) + replacement;
                    }
                    else
                    {
                        continue;
                    }
                    Term stemTerm;
                    if (string.Equals(stem, name, StringComparison.CurrentCultureIgnoreCase) || !termsByName.TryGetValue(stem, out stemTerm))
                    {
                        continue;
                    }
                    SemanticItem cluster = engine.SemanticItemFromNameAndType(stemTerm.Name, SemanticType.Cluster, true);
                    if (cluster == null)
                    {
                        cluster = engine.AddSemanticItem(stemTerm.Name, null);
                        cluster.Type = SemanticType.Cluster;
                    }
                    added += AddToCluster(stemTerm, cluster) + AddToCluster(term, cluster);
                }
            }
            return added;
        }

        /// <summary>
        /// Makes the clusters and saves the engine when any term was added to one; then the application has to be
        /// reloaded to show them.
        /// </summary>
        public static void ClusterFromSubstituteSelfManaging_NEW(CAKEEngine engine, string emptySubstitute, out bool requireReloadApplication)
        {
            requireReloadApplication = CreateClusterFromSubstitute(engine, emptySubstitute) > 0;
            if (requireReloadApplication)
            {
                engine.Save(true);
            }
        }

        private static int AddToCluster(Term term, SemanticItem cluster)
        {
            if (term.Clusters != null && term.Clusters.Contains(cluster))
            {
                return 0;
            }
            term.AddCluster(cluster);
            return 1;
        }
    }
}
