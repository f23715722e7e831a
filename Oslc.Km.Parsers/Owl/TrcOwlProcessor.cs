/*
 * Loads one or more ontology files into a single dotNetRDF graph and turns that graph into an SRL
 * artifact. Classes and object properties become elements first. The class map built at that step
 * decides which later triples count: a subclass or type triple is used only when its object is one
 * of those classes, and a datatype property attaches only to a domain found in the map. All names
 * come from Label, so relationships refer to elements by their label text, not by node. A parse
 * error in any file is rethrown as InvalidDataException naming that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VDS.RDF;
using VDS.RDF.Parsing;

namespace Oslc.Km.Parsers.Owl
{
    /// <summary>
    /// Reads OWL ontology files (RDF/XML or Turtle) into one SRL artifact of type "Owl Ontology": its classes
    /// (OWLClass), object properties (ObjectProperty) and individuals (Individual) as elements, named by their label
    /// (else by the end of their URI), with their comments; a subclass stated as "superclass is a subclass", an object
    /// property as "domain property range", a datatype property as a metaproperty of its domain, an individual as
    /// "class instance individual".
    /// </summary>
    public class TrcOwlProcessor
    {
        private const string Rdf = "http://www.w3.org/1999/02/22-rdf-syntax-ns#";
        private const string Rdfs = "http://www.w3.org/2000/01/rdf-schema#";
        private const string OwlNamespace = "http://www.w3.org/2002/07/owl#";

        /// <summary>
        /// One file, as Turtle when its extension is .ttl, else as RDF/XML.
        /// </summary>
        public SRL.Artifact ParseOntologyFile(string fileName)
        {
            // Only the extension decides, compared without regard to case: a .TTL file is read as
            // Turtle, while .owl, .rdf or no extension is read as RDF/XML.
            OwlProcessingType.TypeOwlProcessing processingType = string.Equals(Path.GetExtension(fileName), ".ttl", StringComparison.OrdinalIgnoreCase) ? OwlProcessingType.TypeOwlProcessing.TURTLE : OwlProcessingType.TypeOwlProcessing.JENA;
            return ParseOntologyFileWithOwlApi(new List<string> { fileName }, processingType);
        }

        /// <summary>
        /// The files as one ontology, each read as RDF/XML (JENA) or as Turtle, named after the first.
        /// </summary>
        public SRL.Artifact ParseOntologyFileWithOwlApi(List<string> fileNames, OwlProcessingType.TypeOwlProcessing processingType)
        {
            // All files load into this one graph, so the triples of later files join those of
            // earlier ones and identical triples are kept once.
            IGraph graph = new Graph();
            foreach (string fileName in fileNames)
            {
                try
                {
                    // The same format is used for every file in the list.
                    IRdfReader reader = processingType == OwlProcessingType.TypeOwlProcessing.TURTLE ? (IRdfReader)new TurtleParser() : new RdfXmlParser();
                    reader.Load(graph, fileName);
                }
                catch (Exception ex) when (ex is RdfException || ex is System.Xml.XmlException)
                {
                    // Only RDF and XML parse errors are wrapped; any other exception passes
                    // through unchanged.
                    throw new InvalidDataException("The OWL ontology " + fileName + " could not be read: " + ex.Message, ex);
                }
            }

            // Named after the first file without its extension. An empty list reaches First and
            // throws InvalidOperationException.
            SRL.Artifact ontology = new SRL.Artifact(Path.GetFileNameWithoutExtension(fileNames.First()));
            ontology.SetArtifactType(new SRL.ArtifactType("Owl Ontology"));
            // Only the class map is kept. Object properties are added as elements, but later steps
            // find them by their node in the graph.
            Dictionary<INode, SRL.Artifact> classes = AddElements(graph, ontology, "Class", "OWLClass");
            AddElements(graph, ontology, "ObjectProperty", "ObjectProperty");
            // Only the superclass must be a known class. For Dog subClassOf Animal this adds
            // (Animal, is a, Dog), with the superclass first.
            foreach (Triple subClass in graph.GetTriplesWithPredicate(graph.CreateUriNode(new Uri(Rdfs + "subClassOf"))).Where(triple => classes.ContainsKey(triple.Object)))
            {
                ontology.Relationships.Add(new SRL.Relationship(Label(graph, subClass.Object), "is a", Label(graph, subClass.Subject)));
            }
            // Every domain is paired with every range, so two domains and three ranges give six
            // relationships. A property with no domain or no range adds none, and its domains and
            // ranges need not be known classes.
            foreach (INode property in SubjectsOfType(graph, "ObjectProperty"))
            {
                foreach (INode domain in Objects(graph, property, Rdfs + "domain"))
                {
                    foreach (INode range in Objects(graph, property, Rdfs + "range"))
                    {
                        ontology.Relationships.Add(new SRL.Relationship(Label(graph, domain), Label(graph, property), Label(graph, range)));
                    }
                }
            }
            foreach (INode property in SubjectsOfType(graph, "DatatypeProperty"))
            {
                // Domains that are not known classes are skipped. The value lists the labels of
                // all ranges joined by a comma and a space, for example "string, integer", and is
                // empty when no range is given.
                foreach (SRL.Artifact domain in Objects(graph, property, Rdfs + "domain").Where(classes.ContainsKey).Select(domain => classes[domain]))
                {
                    domain.MetaProperties.Add(new SRL.MetaProperty(Label(graph, property), string.Join(", ", Objects(graph, property, Rdfs + "range").Select(range => Label(graph, range)))));
                }
            }
            // AddElement is called once per type triple, so an individual typed by two known
            // classes is added twice. Its relationship reads class, instance, individual.
            foreach (Triple typed in graph.GetTriplesWithPredicate(graph.CreateUriNode(new Uri(Rdf + "type"))).Where(triple => classes.ContainsKey(triple.Object)))
            {
                ontology.AddElement(Label(graph, typed.Subject), "Individual");
                ontology.Relationships.Add(new SRL.Relationship(Label(graph, typed.Object), "instance", Label(graph, typed.Subject)));
            }
            return ontology;
        }

        /// <summary>
        /// Maps each node to its new element so that later steps can find an element from a graph
        /// node. Only literal comments are copied, each as a comment metaproperty.
        /// </summary>
        private static Dictionary<INode, SRL.Artifact> AddElements(IGraph graph, SRL.Artifact ontology, string owlType, string type)
        {
            Dictionary<INode, SRL.Artifact> elements = new Dictionary<INode, SRL.Artifact>();
            foreach (INode node in SubjectsOfType(graph, owlType))
            {
                SRL.Artifact element = ontology.AddElement(Label(graph, node), type);
                element.MetaProperties.AddRange(Objects(graph, node, Rdfs + "comment").OfType<ILiteralNode>().Select(comment => new SRL.MetaProperty("comment", comment.Value)));
                elements[node] = element;
            }
            return elements;
        }

        private static IEnumerable<INode> SubjectsOfType(IGraph graph, string owlType)
        {
            // Blank nodes are dropped so only URI subjects count, and Distinct keeps a node typed
            // twice from being listed twice.
            return graph.GetTriplesWithPredicateObject(graph.CreateUriNode(new Uri(Rdf + "type")), graph.CreateUriNode(new Uri(OwlNamespace + owlType)))
                .Select(triple => triple.Subject).Where(node => node.NodeType == NodeType.Uri).Distinct();
        }

        private static IEnumerable<INode> Objects(IGraph graph, INode subject, string predicate)
        {
            return graph.GetTriplesWithSubjectPredicate(subject, graph.CreateUriNode(new Uri(predicate))).Select(triple => triple.Object);
        }

        /// <summary>
        /// rdfs:label comes first, and the first literal found is used. Otherwise the name is the
        /// text after the last '#' or '/', so a URI ending in onto#Person gives Person.
        /// </summary>
        private static string Label(IGraph graph, INode node)
        {
            ILiteralNode label = Objects(graph, node, Rdfs + "label").OfType<ILiteralNode>().FirstOrDefault();
            if (label != null)
            {
                return label.Value;
            }
            string uri = node is IUriNode uriNode ? uriNode.Uri.ToString() : node.ToString();
            // With neither '#' nor '/', the index is -1 and the whole text is kept. A URI ending
            // in '/' gives an empty name.
            return uri.Substring(Math.Max(uri.LastIndexOf('#'), uri.LastIndexOf('/')) + 1);
        }
    }
}
