using System;
using System.Linq;
using System.Text;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class SemanticRepository
    {
        /// <summary>
        /// Imports a thesaurus file laid out as a hierarchy (TB-IMPORT): its clusters, each inside the one above it,
        /// and its terms in the cluster above them; with createPreferredTerms each cluster also gets a term of its own
        /// name. Clusters and terms the engine has are reused (the counts of imported ones leave them out); with
        /// createNewClusters false only the engine's clusters take terms and the file's other ones are reported in
        /// errors. genPredConcImportedFromXML stays as it is (the file is not XML). False when the file cannot be read.
        /// </summary>
        public bool ImportHierarchicalFileWithTerms(string fileName, bool createPreferredTerms, bool createNewClusters, ref StringBuilder errors,
            ref bool? genPredConcImportedFromXML, ref int clustersInFile, ref int clustersImported, ref int termsInFile, ref int termsImported)
        {
            errors = errors ?? new StringBuilder();
            HierarchicalThesaurusFile file;
            try
            {
                file = new HierarchicalThesaurusFile(fileName);
            }
            catch (Exception exception)
            {
                errors.AppendLine(exception.Message);
                return false;
            }
            foreach (HierarchicalThesaurusFile.Entry root in file.Roots)
            {
                Import(root, null, createPreferredTerms, createNewClusters, errors, ref clustersInFile, ref clustersImported, ref termsInFile, ref termsImported);
            }
            return true;
        }

        private void Import(HierarchicalThesaurusFile.Entry entry, SemanticItem parent, bool createPreferredTerms, bool createNewClusters, StringBuilder errors,
            ref int clustersInFile, ref int clustersImported, ref int termsInFile, ref int termsImported)
        {
            if (entry.Children.Count == 0)
            {
                termsInFile++;
                if (engine.Term(entry.Name, false, false).Count == 0)
                {
                    termsImported++;
                }
                Term term = engine.GetLoadOrCreateTerm(entry.Name, null, null, null);
                if (term != null && parent != null)
                {
                    term.AddCluster(parent);
                }
                return;
            }
            clustersInFile++;
            SemanticItem cluster = engine.Semantics.Values.FirstOrDefault(item => item.Type == SemanticType.Cluster && item.Parent == parent && string.Equals(item.Name, entry.Name, StringComparison.OrdinalIgnoreCase));
            if (cluster == null)
            {
                if (!createNewClusters)
                {
                    errors.AppendLine(entry.Name);
                    return;
                }
                cluster = engine.AddSemanticItem(entry.Name, parent);
                cluster.Type = SemanticType.Cluster;
                clustersImported++;
            }
            if (createPreferredTerms)
            {
                engine.GetLoadOrCreateTerm(entry.Name, null, null, null)?.AddCluster(cluster);
            }
            foreach (HierarchicalThesaurusFile.Entry child in entry.Children)
            {
                Import(child, cluster, createPreferredTerms, createNewClusters, errors, ref clustersInFile, ref clustersImported, ref termsInFile, ref termsImported);
            }
        }
    }
}
