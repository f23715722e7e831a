namespace Cake.Engine.Enums
{
    /// <summary>
    /// What a suggestion proposes (a term, a relationship, a pattern, ...). The suggestion grids' names for a kind
    /// (TermSuggestion, RelationshipSuggestion, ...) and the main window's names for the screens that list it
    /// (Terminology, Thesaurus, BRPattern) are the same kind; a suggestion keeps its kind as a byte.
    /// </summary>
    public enum SuggestionType : byte
    {
        Term = 1,
        TermSuggestion = Term,
        Terminology = Term,
        Relationship = 2,
        RelationshipSuggestion = Relationship,
        Thesaurus = Relationship,
        Pattern = 3,
        PatternSuggestion = Pattern,
        BRPattern = Pattern,
        SpecialSentence = 4,
        SpecialSentenceSuggestion = SpecialSentence,
        LessonsLearned = 5,
        LessonLearned = LessonsLearned,
        RequirementQuality = 6,
        IndividualMetric = 7,
        ManualQualityAssessment = 8,
        ManualAssesmentSuggestion = ManualQualityAssessment,
        QualityFunctionConfigurationChange = 9,
        MetricConfigurationChangeSuggestion = QualityFunctionConfigurationChange,
        RelationshipType = 10,
        cMRelationshipType = 11,
        cMOntologyCoverage = 12
    }
}
