namespace KnowledgeManager.PL.Thesaurus
{
    /// <summary>
    /// Every member has an explicit number, so reordering or inserting members does not shift the
    /// existing values.
    /// </summary>
    public enum EnumThesaurusSelector
    {
        KM = 0,
        ThesaurusSelector = 1,
        ThesaurusReport = 2,
        ThesaurusSelectorWithModels = 3,
        ThesaurusSelectorWithMetaproperties = 4,
        ThesaurusSelectorWithMetapropertiesAndPanel = 5,
        ThesaurusSelectorWithModelsAndPanel = 6,
        ThesaurusSelectorWithRootValidation = 7,
        ThesaurusSelectorWithOneTermValidation = 8,
        ThesaurusSelectorForQUARINOR = 9,
        ConfigurationManagement = 10,
        SELECT = 11,
        NONE = 12,
        OnlyUsedThesaurusTerms = 13

    }
}
