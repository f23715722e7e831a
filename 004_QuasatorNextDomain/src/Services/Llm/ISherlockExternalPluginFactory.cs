using Cake.EngineManagement;

namespace Quasator.Next.Domain.Services.Llm;

/// <summary>
/// The assistant's plug-ins for one request.
/// </summary>
public interface ISherlockExternalPluginFactory
{
    object[] CreatePlugins(BaseCakeSession? session = null, int? moduleId = null, int? elementId = null);
}
