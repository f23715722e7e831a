namespace Domain.Dto.AttributesGlossary;

/// <summary>
/// What a data element of a module's glossary defines.
/// </summary>
public enum DataElementType
{
    AttributeDefinition = 0,
    EnumTypeDefinition = 1,
    SimpleWorkflowDefinition = 2
}
