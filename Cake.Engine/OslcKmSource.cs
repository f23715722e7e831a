namespace Cake.Engine
{
    /// <summary>
    /// Where a knowledge source is read from.
    /// </summary>
    public enum OslcKmSource
    {
        OslcKm,
        OslcKm_v2,
        Model,
        Database,
        RemoteService,
        FileSystem,
        V3,
        Db,
        // The wizard view model's first source and the two that move on one page only.
        masterOntology,
        cluster,
        extraComponent
    }
}
