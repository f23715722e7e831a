namespace Core.Enums
{
    /// <summary>
    /// Applications of the suite that open a quality database or take a licence.
    /// </summary>
    public enum RQSApp
    {
        NONE = 0,
        unknown,
        ALL_RQS_APPS,
        RQS,
        QUARINOR,
        RAT,
        TRC,
        KM,
        kmCake,
        KnowledgeMANAGER,
        ReuseKnowledgeManager,
        Synthesis_KnowledgeMANAGER,
        DomainReuser,
        Indexer,
        NLP,
        RBS,
        SIP,
        XQA,
        Admin,
        Factory,
        Document,
        DngWidget,
        DngAuthWidget,
        RQAnalyser,
        RUExpert,
        qualityService,
        RequirementsAnalyzerPlugin
    }
}
