using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Quarinor.Face.Configs;

namespace Quarinor.Face.Reqif
{
    /// <summary>
    /// A specification of a ReqIF document, as the block the configurations name: its requirements are the
    /// spec-objects its hierarchy refers to, their fields read from the attributes (by long name) that the
    /// block's saved configuration names; a spec-object without a configured code keeps its identifier.
    /// </summary>
    public class Block : FileBlock
    {
        private readonly XElement specification;

        public Block(Project project, XElement specification)
            : base(project, (string)specification.Attribute("IDENTIFIER"), (string)specification.Attribute("LONG-NAME"))
        {
            this.specification = specification;
        }

        protected override IEnumerable<IWorkproductInformation> ReadWorkproducts()
        {
            Project project = (Project)Project;
            BlockConfiguration configuration = project.LoadConfiguration()?.BlockConfigurations.FirstOrDefault(c => c.BlockName == Name);
            Dictionary<string, string> attributeNames = project.Elements("SPEC-OBJECT-TYPE").Descendants()
                .Where(e => e.Name.LocalName.StartsWith("ATTRIBUTE-DEFINITION-", StringComparison.Ordinal) && e.Attribute("IDENTIFIER") != null)
                .ToDictionary(e => (string)e.Attribute("IDENTIFIER"), e => (string)e.Attribute("LONG-NAME"));
            Dictionary<string, XElement> specObjects = project.Elements("SPEC-OBJECT").ToDictionary(o => (string)o.Attribute("IDENTIFIER"));
            foreach (string reference in specification.Descendants().Where(e => e.Name.LocalName == "SPEC-OBJECT-REF").Select(e => e.Value.Trim()))
            {
                XElement specObject;
                if (specObjects.TryGetValue(reference, out specObject))
                {
                    Dictionary<string, string> values = AttributeValues(specObject, attributeNames);
                    yield return new FileRequirement(this, Value(values, configuration?.CodeColumn) ?? reference, Value(values, configuration?.TitleColumn),
                        Value(values, configuration?.DescriptionColumn), Value(values, configuration?.AuthorColumn));
                }
            }
        }

        /// <summary>
        /// The spec-object's values by attribute long name: the THE-VALUE attribute, or the text of the
        /// THE-VALUE element (XHTML).
        /// </summary>
        private static Dictionary<string, string> AttributeValues(XElement specObject, Dictionary<string, string> attributeNames)
        {
            var values = new Dictionary<string, string>();
            foreach (XElement value in specObject.Descendants().Where(e => e.Name.LocalName.StartsWith("ATTRIBUTE-VALUE-", StringComparison.Ordinal)))
            {
                XElement definition = value.Elements().Where(e => e.Name.LocalName == "DEFINITION").Elements().FirstOrDefault();
                string name;
                if (definition != null && attributeNames.TryGetValue(definition.Value.Trim(), out name) && name != null)
                {
                    values[name] = (string)value.Attribute("THE-VALUE") ?? value.Elements().FirstOrDefault(e => e.Name.LocalName == "THE-VALUE")?.Value.Trim();
                }
            }
            return values;
        }

        private static string Value(Dictionary<string, string> values, IdName column)
        {
            string value;
            return column?.Name != null && values.TryGetValue(column.Name, out value) ? value : null;
        }
    }
}
