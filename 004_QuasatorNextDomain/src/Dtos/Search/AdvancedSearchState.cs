namespace Quasator.Next.Domain.Dtos.Search;

/// <summary>
/// Represents the state of advanced search options
/// </summary>
public class AdvancedSearchState
{
    /// <summary>
    /// Gets or sets the search text
    /// </summary>
    public string Text { get; set; }
    
    /// <summary>
    /// Gets or sets the description
    /// </summary>
    public string Description { get; set; }
    
    /// <summary>
    /// Gets or sets the id
    /// </summary>
    public string Id { get; set; }

    /// <summary>
    /// Gets or sets whether semantic enrichment is enabled.
    /// </summary>
    public bool? SemanticEnrichment { get; set; }
    
    /// <summary>
    /// Gets or sets date mode: "between" or "before"
    /// </summary>
    public string DateMode { get; set; }
    
    /// <summary>
    /// Gets or sets the "from" date
    /// </summary>
    public string DateFrom { get; set; }
    
    /// <summary>
    /// Gets or sets the "to" date
    /// </summary>
    public string DateTo { get; set; }
    
    /// <summary>
    /// Gets or sets whether fields are enabled
    /// </summary>
    public bool? EnableFields { get; set; }
    
    /// <summary>
    /// Gets or sets the fields with their weights
    /// </summary>
    public List<FieldWeight> Fields { get; set; }
    
    /// <summary>
    /// Gets or sets whether types filter is enabled
    /// </summary>
    public bool? EnableTypes { get; set; }
    
    /// <summary>
    /// Gets or sets the list of element types to filter by
    /// </summary>
    public List<string> TypeFilter { get; set; }
    
    /// <summary>
    /// Gets or sets whether properties filters are enabled
    /// </summary>
    public bool? EnablePropertyFilters { get; set; }
    
    /// <summary>
    /// Gets or sets the property filters
    /// </summary>
    public List<PropertyFilter> PropertyFilters { get; set; }
    
    /// <summary>
    /// Gets or sets whether fuzziness is enabled
    /// </summary>
    public bool? EnableFuzziness { get; set; }

    /// <summary>
    /// Gets or sets fuzziness level: "auto", "0", "1", "2"
    /// </summary>
    public object Fuzziness { get; set; }

    /// <summary>
    /// Gets or sets the selected module IDs for module-suggestions searches
    /// </summary>
    public int[] SelectedModules { get; set; }
}

/// <summary>
/// Represents a field with its weight
/// </summary>
public class FieldWeight
{
    /// <summary>
    /// Gets or sets the field name
    /// </summary>
    public string Field { get; set; }
    
    /// <summary>
    /// Gets or sets the weight (1-5)
    /// </summary>
    public string Weight { get; set; }
}

/// <summary>
/// Represents a property filter entry
/// </summary>
public class PropertyFilter
{
    /// <summary>
    /// Gets or sets the property key
    /// </summary>
    public string Key { get; set; }
    
    /// <summary>
    /// Gets or sets the property value
    /// </summary>
    public string Value { get; set; }
}
