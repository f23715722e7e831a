using static Quarinor.Dal.IrqaBlock;
using Quarinor.Face;
using Quarinor.IndividualMetrics;
using Ralleno.NET.Processor.Requirements;

namespace Quasator.Next.Infrastructure.Session.Quality;

/// <summary>
/// Mutable per-session state for quality checks. It is filled in pieces, by id setters and then by
/// Initialize.
/// </summary>
public class SessionQuality
{
    public int DocumentId { get; set; }
    public int DatabaseId { get; set; }
    public int ProjectId { get; set; }
    public int ModuleId { get; set; }
    
    // Driven by the client and Sherlock. We can't use the reflection tool
    // as we must assure this is the module the user is currently
    // interacting with at the client, that may not be the current QUARINOR
    // module. Example: This may be lazy loaded requirements.
    public IDatabase? Database { get; set; }
    public IProject? Project { get; set; }
    public IBlock? Module { get; set; }
    public IrqaBlockRow? BlockRow { get; set; }
    public IRequirement? Requirement { get; set; }
    public string? SesModuleCodeInSource { get; set; }
    
    public RuleGroups? RuleGroups { get; set; }
    public TermGroups? TermGroups { get; set; }
    public Uri? CustomSpellCheckerDictionary { get; set; }
    public CorrectnessProcessor? CorrectnessProcessor { get; set; }

    /// <summary>
    /// Sets only the object references. DocumentId and the other ids must be assigned separately
    /// for IsInitialized to match a document.
    /// </summary>
    public void Initialize(IDatabase database, IProject project, IBlock module, IrqaBlockRow blockRow)
    {
        Database = database;
        Project = project;
        Module = module;
        BlockRow = blockRow;
    }

    /// <summary>
    /// A null documentId skips the id check. Otherwise the stored DocumentId must equal it and all
    /// four references set by Initialize must be non-null.
    /// </summary>
    public bool IsInitialized(int? documentId = null)
    {
        return (documentId is null || DocumentId == documentId) 
            && Database is not null
            && Project is not null
            && Module is not null
            && BlockRow is not null;
    }

}
