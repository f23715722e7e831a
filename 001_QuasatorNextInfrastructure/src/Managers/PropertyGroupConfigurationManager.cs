/*
 * Keeps, per artifact type JC number, the property group configurations and native property names
 * returned by SRL.Mappings.Core. Both caches are static, so the first instance built fills them
 * for the preset JCs and later instances skip any JC whose configurations are already cached. The
 * getters read the caches and, on a miss, ask the mapping library directly without storing what it
 * returns.
 */
using Quasator.Next.Infrastructure.Utils;
using SRL.Mappings.Core;

namespace Quasator.Next.Infrastructure.Managers;

public class PropertyGroupConfigurationManager
{
    /// <summary>
    /// JCs loaded by the constructor.
    /// </summary>
    private static readonly List<int> _artifactTypesJCs = [6000, 15015];

    public static readonly Dictionary<int, List<PropertyGroupConfig>> PropertyGroupConfigurationsByArtifactJC = new();
    public static readonly Dictionary<int, List<string>> NativePropertiesByArtifactJC = new();
    /// <summary>
    /// Each instance has its own list, and this same list object is stored as a cache entry when a
    /// JC yields no native properties.
    /// </summary>
    public List<string> DefaultNativeProperties = ["LOC_FIND_SIMILAR", "CustomDefaultSortIndex", "@CM Quality@", "@CM Traces@", "@CM V&V@"];

    public PropertyGroupConfigurationManager()
    {
        List<PropertyGroupConfig> localPgs = [];
        List<string> localNativeProperties = [];

        foreach (var jc in _artifactTypesJCs)
        {
            // Only the configuration cache is checked, so a JC whose configurations came back
            // empty is not added and is loaded again by the next instance, which also rewrites its
            // native property entry.
            if (!PropertyGroupConfigurationsByArtifactJC.ContainsKey(jc))
            {
                // Cleared for each JC so that a failed load leaves null instead of the previous
                // JC's values.
                localPgs = null;
                localNativeProperties = null;
                using (var _step = StartupTimer.Step($"PropertyGroupConfig: load artifact type JC {jc}"))
                {
                    // If the native property call throws, the configuration call is not reached;
                    // the error text is recorded on the timing step instead of being thrown.
                    try
                    {
                        localNativeProperties = SRL.Mappings.Core.Type_Extensions.GetNativePropertiesFromJc(jc);
                        localPgs = SRL.Mappings.Core.Type_Extensions.GetPropertyGroupConfigurationFromJc(jc);
                    }
                    catch (Exception ex)
                    {
                        _step.Note = $"{ex.GetType().Name}: {ex.Message}";
                    }
                }
                if (localPgs != null && localPgs.Count > 0)
                {
                    PropertyGroupConfigurationsByArtifactJC.Add(jc, localPgs);
                }
                NativePropertiesByArtifactJC[jc] = DefaultNativeProperties;
                if (localNativeProperties != null && localNativeProperties.Count > 0)
                {
                    // Union keeps the loaded names first, then appends the defaults not already
                    // present, without duplicates; e.g. ["A", "LOC_FIND_SIMILAR"] becomes ["A",
                    // "LOC_FIND_SIMILAR", "CustomDefaultSortIndex", "@CM Quality@", "@CM Traces@",
                    // "@CM V&V@"].
                    NativePropertiesByArtifactJC[jc] = localNativeProperties.Union(DefaultNativeProperties).ToList();
                }
            }
        }

        // Drop the local reference after initialization
        localPgs = null;
    }

    public List<PropertyGroupConfig>? GetPropertyGroupConfigurationsByArtifactJC(int jc)
    {
        List<PropertyGroupConfig> pgs = null;
        // On a miss the library is asked directly; any exception gives null, and nothing is
        // cached, so every later miss calls the library again.
        if (!PropertyGroupConfigurationsByArtifactJC.TryGetValue(jc, out pgs))
        {
            try
            {
                pgs = jc.GetPropertyGroupConfigurationFromJc();
            }
            catch { }
            if (pgs != null)
            {
                var count = pgs.Count;
            }
        }
        return pgs;
    }

    public List<string>? GetNativePropertiesByArtifactJC(int jc)
    {
        List<string> nativeProperties = null;

        // The constructor always writes a native property entry for each preset JC it loads, so
        // those JCs are found here without calling the library.
        if (!NativePropertiesByArtifactJC.TryGetValue(jc, out nativeProperties))
        {
            try
            {
                nativeProperties = jc.GetNativePropertiesFromJc();
            }
            catch { }

            if (nativeProperties != null)
            {
                var count = nativeProperties.Count;
            }
        }
        return nativeProperties;
    }
}
