namespace KnowledgeManager.PL.DataModel
{
    /// <summary>
    /// What content a thesaurus element carries below it, as its icon shows it: a model, an image, an artifact's
    /// content, metaproperties, or a model or image together with metaproperties or an artifact.
    /// </summary>
    public enum KmSubArtifactType
    {
        Undefined = 0,
        None = 1,
        Model = 2,
        Image = 3,
        Artifact = 4,
        Metaproperty = 5,
        ModelAndMetaproperty = 6,
        ImageAndMetaproperty = 7,
        ModelAndArtifact = 8
    }
}
