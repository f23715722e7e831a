using Cake.EngineManagement;

namespace Quasator.Next.Domain.Services.Llm;

/// <summary>
/// A plug-in of the assistant, told the session and the module or element a request is about.
/// </summary>
public interface ISherlockExternalPlugin
{
    void SetContext(BaseCakeSession session, int? moduleId, int? elementId);
}
