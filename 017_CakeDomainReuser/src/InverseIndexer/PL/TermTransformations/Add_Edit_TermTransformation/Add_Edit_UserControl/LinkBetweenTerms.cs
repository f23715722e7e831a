// 017's link of the term-transformation editor (a row of its grid): a source term written as a target term, the
// serialized connection of the source engine (empty when it is the target's), the group of metaproperties that stores
// the link and the two ontologies' names.
using System.Collections.Generic;
using Cake.Engine;

namespace Cake.DomainReuser.InverseIndexer.PL.TermTransformations.Add_Edit_TermTransformation.Add_Edit_UserControl
{
    public class LinkBetweenTerms
    {
        public LinkBetweenTerms(Term sourceTerm, Term targetTerm, string connectionXML, List<Meta> complexMeta, string sourceOntology, string targetOntology)
        {
            SourceTerm = sourceTerm;
            TargetTerm = targetTerm;
            ConnectionXML = connectionXML;
            ComplexMeta = complexMeta;
            SourceOntology = sourceOntology;
            TargetOntology = targetOntology;
        }

        public Term SourceTerm { get; set; }

        public Term TargetTerm { get; set; }

        public string ConnectionXML { get; set; }

        /// <summary>
        /// The stored metaproperties of the link (empty for a link not yet saved).
        /// </summary>
        public List<Meta> ComplexMeta { get; set; }

        public string SourceOntology { get; set; }

        public string TargetOntology { get; set; }

        /// <summary>
        /// Two links are the same when they write the same source term as the same target term from the same source
        /// connection.
        /// </summary>
        public override bool Equals(object obj)
        {
            LinkBetweenTerms other = obj as LinkBetweenTerms;
            return other != null && other.SourceTerm == SourceTerm && other.TargetTerm == TargetTerm
                && string.Equals(other.ConnectionXML ?? string.Empty, ConnectionXML ?? string.Empty);
        }

        public override int GetHashCode()
        {
            return (SourceTerm != null ? SourceTerm.GetHashCode() : 0) ^ (TargetTerm != null ? TargetTerm.GetHashCode() : 0);
        }
    }
}
