/*
 * Holds a traceability module to create or find between a source and a target module, with its
 * name, description, semantics and id, and collects the traces to add to it.
 */
using System.Collections.ObjectModel;
using Cake.Engine;
using SRL.Mappings.SESContent;

namespace SRL.Mappings.Core.Traceability;

/// <summary>
/// A traceability module to be created (or found) with the traces to add to it.
/// </summary>
public class BasicTraceModule
{
    private readonly List<BasicTrace> _basicTraces = new();

    public BasicTraceModule(string name, string description, ObservableCollection<SemanticItem> semantics, int id,
        Module source, Module target)
    {
        Name = name;
        Description = description;
        Semantics = semantics;
        Id = id;
        Source = source;
        Target = target;
    }

    public string Name { get; }
    public string Description { get; }
    public ObservableCollection<SemanticItem> Semantics { get; }
    public int Id { get; }
    public Module Source { get; }
    public Module Target { get; }
    public IReadOnlyList<BasicTrace> BasicTraces => _basicTraces;

    public void Add_BasicTraces(IEnumerable<BasicTrace> basicTraces)
    {
        // Appends in order and keeps duplicates; BasicTraces is a read-only view of this same
        // list, so additions show through it.
        _basicTraces.AddRange(basicTraces);
    }
}
