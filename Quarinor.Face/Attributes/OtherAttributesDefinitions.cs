using System;
using System.Collections.Generic;

namespace Quarinor.Face.Attributes
{
    /// <summary>
    /// The definition of an attribute a requirements tool keeps beside its native ones (type, default value,
    /// enum values, whether it is loaded into the workproducts).
    /// </summary>
    public class OtherAttributesDefinitions
    {
        public bool IsWritable { get; set; }
        public string AttributeType { get; set; }
        public string BaseAttributeType { get; set; }
        public bool HasDefaultValue { get; set; }
        public object DefaultValue { get; set; }
        public bool IsMultiValue { get; set; }
        public bool LoadedInWorkproducts { get; set; }
        public bool ManageAsNotNative { get; set; }
        public string AttributeName { get; set; }
        public string AttributeDescription { get; set; }
        public Type AttributePropertyType { get; set; }
        public List<string> EnumNames { get; set; }
    }
}
