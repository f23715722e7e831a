using Cake.Engine;

namespace SRL.Mappings.Core.CM;

/// <summary>
/// Configuration management (baselines) of the mapping elements, on its own engine.
/// </summary>
public class MappeableElementConfigurationManagement : IDisposable
{
    public MappeableElementConfigurationManagement(CAKEEngine engine)
    {
        Engine = engine;
    }

    public CAKEEngine? Engine { get; private set; }

    public void Dispose()
    {
        Engine = null;
    }
}
