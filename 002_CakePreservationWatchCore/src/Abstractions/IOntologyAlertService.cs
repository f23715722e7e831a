using Cake.PreservationWatch.Core.Entities;

namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
/// Defines the contract for exporting preservation alerts as ontology-compatible RDF (Turtle) files.
/// Implementations produce portable RDF artifacts following the AbsoluteFormatAlert ontology,
/// allowing alerts to be consumed by external ontology-aware systems.
/// </summary>
public interface IOntologyAlertService
{
  /// <summary>
  /// Exports a preservation alert as an RDF Turtle document conforming to the AbsoluteFormatAlert ontology.
  /// </summary>
  /// <param name="alert">The preservation alert to export.</param>
  /// <returns>A string containing the RDF Turtle representation of the alert.</returns>
  string GenerateAlertRdf(PreservationAlert alert);

  /// <summary>
  /// Gets the directory path where ontology alert files are persisted.
  /// </summary>
  string OntologyDirectory { get; }

  /// <summary>
  /// Gets the filename used for the exported RDF alert file.
  /// </summary>
  string AlertFileName { get; }
}
