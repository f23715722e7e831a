using Cake.Enums;

namespace Infrastructure.QueryUtils;

public static class AccessLevelExtensions
{
    /// <summary>
    /// Keeps the items whose module the access levels grant (any level but None and Locked); without
    /// access levels every item is kept.
    /// </summary>
    public static IEnumerable<T>? FilterByModuleAccess<T>(this IEnumerable<T>? items, Dictionary<int, AccessLevelType>? moduleAccessLevel, Func<T, int> moduleId)
    {
        if (items == null || moduleAccessLevel == null)
        {
            return items;
        }

        return items.Where(i => moduleAccessLevel.TryGetValue(moduleId(i), out var level)
            && level != AccessLevelType.None && level != AccessLevelType.Locked);
    }

    /// <summary>
    /// True when access levels are given and grant no access to the module (none, None or Locked).
    /// </summary>
    public static bool IsHidden(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        return moduleAccessLevel != null
            && (!moduleAccessLevel.TryGetValue(moduleId, out var level) || level == AccessLevelType.None || level == AccessLevelType.Locked);
    }
}
