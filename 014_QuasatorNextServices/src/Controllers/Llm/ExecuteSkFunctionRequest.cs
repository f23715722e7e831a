namespace Quasator.Next.Services.Controllers.Llm;

/// <summary>
/// Request to execute a SK function defined in the 'SK.Functions' directory.
/// </summary>
/// <param name="FunctionName">Name of the function to execute, as defined in the 'SK.Functions' directory.</param>
/// <param name="AdditionalInfo">If required by the function, this parameter is used to send a simple string with additional information.</param>
/// <param name="SimulatedUserPrompt">If the function is a chat, this parameter is used to send a simulated user prompt to start the chat.</param>
/// <param name="ContextModuleId">The id of the module that is the context of the function. Used for chats with context.</param>
/// <param name="ContextElementId">The id of the element that is the context of the function. Used for chats with context.</param>
/// <param name="Quality">If the function is part of the quality area, this parameter is used to send the quality information.</param>
/// <param name="DocumentId">If the function requires a document (f.e. uploadDocument, this is the id of the document).</param>
/// <param name="Traceability">If the function requires a traceability information, this is used to send the traceability information.</param>
/// <param name="MeasureReport">If the function is part of the quality area and it is used to create a report, this is used to send report options.</param>
/// <param name="Language">If the function creates requirements, this will identify the language in which need to be created.</param>
public record ExecuteSkFunctionRequest(
    string FunctionName,
    string? AdditionalInfo = default,
    string? SimulatedUserPrompt = default,
    int? ContextModuleId = default,
    int? ContextElementId = default,
    QualitySkFunctionOptions? Quality = default,
    int? DocumentId = default,
    TraceabilitySkFunctionOptions? Traceability = default,
    MeasureReportSkFunctionOptions? MeasureReport = default,
    RequirementsTranslationLanguageOptions? Language = default
);
