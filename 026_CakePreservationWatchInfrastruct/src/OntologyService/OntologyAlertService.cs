/*
 * Turns one PreservationAlert into a small RDF graph and returns it serialized as Turtle text. The
 * base URI, class and property local names, and output location come from OntologyMappingOptions,
 * read once at construction. The alert becomes a resource named Riesgo_ followed by its Id and
 * typed as the configured risk class. Title, priority and creation time are always added;
 * description and affected format are added only when non-empty.
 */
namespace Cake.PreservationWatch.Infrastructure.OntologyService;

using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Infrastructure.Configuration.OntologyEntities;
using Microsoft.Extensions.Options;
using System.Globalization;
using VDS.RDF;
using VDS.RDF.Writing;

public class OntologyAlertService : IOntologyAlertService
{
    private readonly OntologyMappingOptions _options;

    public OntologyAlertService(IOptions<OntologyMappingOptions> options)
    {
        _options = options.Value;
    }

    /// <summary>
    /// These properties expose the configured output folder and file name; this class itself writes
    /// nothing to disk.
    /// </summary>
    public string OntologyDirectory => _options.FileStorage.OutputDirectory;

    public string AlertFileName => _options.FileStorage.FileName;

    public string GenerateAlertRdf(PreservationAlert alert)
    {
        // The base URI also serves as the ont prefix, so every ont:Name below expands to that URI
        // plus Name; new Uri throws if the configured string is not an absolute URI.
        var graph = new Graph { BaseUri = new Uri(_options.BaseUri) };

        // Configurar namespaces
        graph.NamespaceMap.AddNamespace("ont", new Uri(_options.BaseUri));
        graph.NamespaceMap.AddNamespace("rdfs", new Uri("http://www.w3.org/2000/01/rdf-schema#"));
        graph.NamespaceMap.AddNamespace("xsd", new Uri("http://www.w3.org/2001/XMLSchema#"));
        graph.NamespaceMap.AddNamespace("rdf", new Uri("http://www.w3.org/1999/02/22-rdf-syntax-ns#"));

        // Crear nodo principal para la alerta
        var alertNode = graph.CreateUriNode($"ont:Riesgo_{alert.Id}");

        // Agregar tipo PreservationRisk
        var rdfType = graph.CreateUriNode("rdf:type");
        var preservationRiskClass = graph.CreateUriNode($"ont:{_options.Classes.PreservationRisk}");
        graph.Assert(alertNode, rdfType, preservationRiskClass);

        // Agregar propiedades
        graph.Assert(alertNode,
            graph.CreateUriNode($"rdfs:{_options.Properties.Title}"),
            graph.CreateLiteralNode(alert.Title, "es"));

        if (!string.IsNullOrEmpty(alert.Description))
        {
            graph.Assert(alertNode,
                graph.CreateUriNode($"ont:{_options.Properties.Description}"),
                graph.CreateLiteralNode(alert.Description));
        }

        graph.Assert(alertNode,
            graph.CreateUriNode($"ont:{_options.Properties.Priority}"),
            graph.CreateLiteralNode(alert.Priority.ToString()));

        // Formatted with invariant culture and typed as xsd:dateTime, so the output does not
        // depend on the server's locale.
        graph.Assert(alertNode,
            graph.CreateUriNode($"ont:{_options.Properties.CreatedAt}"),
            graph.CreateLiteralNode(
                alert.CreatedAt.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture),
                new Uri("http://www.w3.org/2001/XMLSchema#dateTime")));

        // Si hay formato afectado, agregarlo
        if (!string.IsNullOrEmpty(alert.AffectedFormat))
        {
            // The format string becomes a local name in the ont namespace, so the alert points to
            // a resource rather than holding a literal.
            var formatNode = graph.CreateUriNode($"ont:{alert.AffectedFormat}");
            var affectsProperty = graph.CreateUriNode($"ont:{_options.Properties.AffectedFormat}");
            graph.Assert(alertNode, affectsProperty, formatNode);
        }

        var writer = new CompressingTurtleWriter();
        return VDS.RDF.Writing.StringWriter.Write(graph, writer);
    }
}
