using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL.InverseIndexer
{
    public static partial class InverseIndexerStaticFunctions
    {
        /// <summary>
        /// A term transformation's links (its groups of metaproperties) by the connection of the engine their source
        /// terms come from (the first meta's Tag_Ontology; empty for the transformation's own engine), in their order.
        /// </summary>
        public static Dictionary<string, List<List<Meta>>> GetComplexMetasGroubByOntology(Artifact TermTransformation)
        {
            Dictionary<string, List<List<Meta>>> result = new Dictionary<string, List<List<Meta>>>();
            foreach (List<Meta> complexMeta in TermTransformation.ComplexMetaProperties)
            {
                string ontology = complexMeta.First().Tag_Ontology ?? string.Empty;
                if (!result.ContainsKey(ontology))
                {
                    result.Add(ontology, new List<List<Meta>>());
                }
                result[ontology].Add(complexMeta);
            }
            return result;
        }

        /// <summary>
        /// The database of the stored connection (as LoadEngineFromString names it when it can't be opened); empty
        /// when the text holds none.
        /// </summary>
        public static string GetPathOfTheDBFromString(string ConnectionXML)
        {
            RqsConnectionsDataSet.RqsConnectionsRow row = ReadConnection(ConnectionXML);
            return row != null ? row["DbName"] as string ?? string.Empty : string.Empty;
        }

        /// <summary>
        /// Writes the source term's code, name, word type code and word type into the four metas of its link (told
        /// apart by AdditionalInfo -4, -3, -2 and -1), so that the link finds the term again after a rename; a meta
        /// changed is marked modified.
        /// </summary>
        public static void UpdateSourceTermInfoInComplexMeta(CAKEEngine Source, List<Meta> ComplexMeta, Term SourceTerm, string ConnectionXML)
        {
            foreach (Meta meta in ComplexMeta.Where(meta => meta != null))
            {
                int tagAsInteger = meta.TagAsInteger;
                string tagAsString = meta.TagAsString;
                switch (meta.AdditionalInfo)
                {
                    case -4:
                        tagAsInteger = SourceTerm.InternalCode;
                        break;
                    case -3:
                        tagAsString = SourceTerm.NormalizedName;
                        break;
                    case -2:
                        tagAsInteger = SourceTerm.Kind != null ? SourceTerm.Kind.InternalCode : 0;
                        break;
                    case -1:
                        tagAsString = SourceTerm.Kind != null ? SourceTerm.Kind.ToString() : null;
                        break;
                }
                if (tagAsInteger != meta.TagAsInteger || tagAsString != meta.TagAsString)
                {
                    meta.TagAsInteger = tagAsInteger;
                    meta.TagAsString = tagAsString;
                    if (meta.State != CAKEElementState.NEW)
                    {
                        meta.State = CAKEElementState.Modified;
                    }
                }
            }
        }
    }
}
