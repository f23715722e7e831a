using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Cake.Engine;

namespace Oslc.Km.Parsers.v2.Vel
{
    /// <summary>
    /// The engine's feature model written as a variability (VEL) file: an XML tree of the features (the terms the
    /// feature-model relationships join), each under its parent feature, marked mandatory when the relationship is the
    /// mandatory one; the features no relationship places under another are the roots.
    /// </summary>
    public static class Processor
    {
        public static bool GenerateVelFile(string fileName, string modelName, CAKEEngine engine, out string errorMessages)
        {
            errorMessages = string.Empty;
            try
            {
                List<Tuple<Term, Term, SemanticItem>> relations = engine.TermRelations.Where(relation => relation.Item3 != null && relation.Item3.IsFeatureModel).ToList();
                HashSet<Term> children = new HashSet<Term>(relations.Select(relation => relation.Item2));
                IEnumerable<Term> roots = relations.Select(relation => relation.Item1).Where(term => !children.Contains(term)).Distinct();
                XElement model = new XElement("VariabilityModel", new XAttribute("name", modelName ?? string.Empty),
                    roots.Select(root => Feature(root, false, relations, engine, new HashSet<Term>())));
                new XDocument(model).Save(fileName);
                return true;
            }
            catch (Exception exception)
            {
                errorMessages = exception.Message;
                return false;
            }
        }

        private static XElement Feature(Term term, bool mandatory, List<Tuple<Term, Term, SemanticItem>> relations, CAKEEngine engine, HashSet<Term> path)
        {
            XElement feature = new XElement("Feature", new XAttribute("name", term.Name ?? string.Empty), new XAttribute("mandatory", mandatory));
            if (path.Add(term))
            {
                foreach (Tuple<Term, Term, SemanticItem> relation in relations.Where(relation => relation.Item1 == term))
                {
                    feature.Add(Feature(relation.Item2, relation.Item3 == engine.Semantics_FeatureModel_Mandatory_Type, relations, engine, path));
                }
                path.Remove(term);
            }
            return feature;
        }
    }
}
