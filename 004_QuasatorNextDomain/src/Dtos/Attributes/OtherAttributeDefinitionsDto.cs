using Quarinor.Face.Attributes;

namespace Quasator.Next.Domain.Dtos.Attributes
{
    /// <summary>
    /// Represents the definition of a custom (non-native) attribute, including its metadata,
    /// type information, and value constraints.
    /// </summary>
    public class OtherAttributeDefinitionsDto
    {
        /// <summary>
        /// Indicates whether the attribute value is writable (true) or read-only (false).
        /// </summary>
        public bool IsWritable { get; set; }

        /// <summary>
        /// Type of the attribute.
        /// </summary>
        public string? AttributeType { get; set; }

        /// <summary>
        /// Base type of the attribute.
        /// </summary>
        public string? BaseAttributeType { get; set; }

        /// <summary>
        /// Whether a default value was defined.
        /// </summary>
        public bool HasDefaultValue { get; set; }

        /// <summary>
        /// Default value for the attribute.
        /// </summary>
        public string? DefaultValue { get; set; }

        /// <summary>
        /// Whether it is multivalued or not.
        /// </summary>
        public bool IsMultiValue { get; set; }

        /// <summary>
        /// Loaded in workproducts or not.
        /// </summary>
        public bool LoadedInWorkproducts { get; set; }

        /// <summary>
        /// Manage as not native or not.
        /// </summary>
        public bool ManageAsNotNative { get; set; }

        /// <summary>
        /// Name of the attribute.
        /// </summary>
        public string? AttributeName { get; set; }

        /// <summary>
        /// Description of the attribute.
        /// </summary>
        public string? AttributeDescription { get; set; }

        /// <summary>
        /// Property type name (e.g. System.String).
        /// </summary>
        public string? AttributePropertyType { get; set; }

        /// <summary>
        /// Full list of enum names (for Enum type) OR null.
        /// </summary>
        public List<string>? EnumNames { get; set; }

        /// <summary>
        /// Multi values.
        /// </summary>
        public List<string>? MultiValues { get; set; }

        /// <summary>
        /// Flattens the attribute definition into strings and lists that can be serialized; a null
        /// source gives null.
        /// </summary>
        public static OtherAttributeDefinitionsDto? ToDto(OtherAttributesDefinitions? source)
        {
            if (source is null) return null;

            // The default value is stringified once because both DefaultValue and MultiValues are
            // derived from it.
            string? defaultStr = source.DefaultValue?.ToString();

            return new OtherAttributeDefinitionsDto
            {
                IsWritable = source.IsWritable,
                AttributeType = source.AttributeType?.ToString(),
                BaseAttributeType = source.BaseAttributeType?.ToString(),
                HasDefaultValue = source.HasDefaultValue,
                DefaultValue = defaultStr,
                IsMultiValue = source.IsMultiValue,
                LoadedInWorkproducts = source.LoadedInWorkproducts,
                ManageAsNotNative = source.ManageAsNotNative,
                AttributeName = source.AttributeName?.ToString(),
                AttributeDescription = source.AttributeDescription?.ToString(),
                AttributePropertyType = source.AttributePropertyType?.AssemblyQualifiedName,
                EnumNames = source.EnumNames is not null ? [.. source.EnumNames] : null,
                MultiValues = source.IsMultiValue && !string.IsNullOrEmpty(defaultStr) ? [.. defaultStr!.Split([';'], StringSplitOptions.RemoveEmptyEntries)] : null
            };
        }

        /// <summary>
        /// Maps only the values; the keys are discarded. Returns null, not an empty list, for a
        /// null or empty input.
        /// </summary>
        public static List<OtherAttributeDefinitionsDto>? ToDto(List<KeyValuePair<string, OtherAttributesDefinitions>>? list)
        {
            List<OtherAttributeDefinitionsDto>? dtoList = null;

            if (list?.Count > 0)
            {
                dtoList = [];
                foreach (var item in list)
                {
                    // Pairs with a null definition are skipped, so the result can be shorter than
                    // the input list.
                    if (item.Value is not null)
                    {
                        var dto = ToDto(item.Value);
                        if (dto != null)
                        {
                            dtoList.Add(dto);
                        }
                    }
                }
            }

            return dtoList;
        }
    }
}
