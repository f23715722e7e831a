using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// One stored configuration of the engine (an indexer or a retrieval configuration): its code, name and
    /// type, and the values of its parameters by name, as the configuration's own class writes and reads them.
    /// </summary>
    public partial class AI
    {
        public AI(byte InternalCode, string Name, ConfigurationType Type)
        {
            this.InternalCode = InternalCode;
            this.Name = Name;
            this.Type = Type;
        }

        public byte InternalCode { get; private set; }

        public string Name { get; set; }

        public ConfigurationType Type { get; private set; }

        /// <summary>
        /// The stored parameter values by parameter name (invariant culture; sets as comma-separated items).
        /// </summary>
        public Dictionary<string, string> Parameters { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Stores the value of every public readable property of the configuration that is a number, flag, text,
        /// enumeration or set of numbers or texts (the configuration's name and code excepted: they are the AI's).
        /// </summary>
        public void StoreParameters(object Configuration)
        {
            Parameters.Clear();
            foreach (PropertyInfo property in ParameterProperties(Configuration))
            {
                object value = property.GetValue(Configuration, null);
                if (value == null)
                {
                    continue;
                }
                Parameters[property.Name] = value is IEnumerable && !(value is string)
                    ? string.Join(",", ((IEnumerable)value).Cast<object>().Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)))
                    : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Gives the configuration the stored values; a parameter that was never stored keeps its value. A set is
        /// refilled in place when the property has no setter.
        /// </summary>
        public void RestoreParameters(object Configuration)
        {
            foreach (PropertyInfo property in ParameterProperties(Configuration))
            {
                string text;
                if (!Parameters.TryGetValue(property.Name, out text))
                {
                    continue;
                }
                Type type = property.PropertyType;
                if (type == typeof(HashSet<int>) || type == typeof(HashSet<string>))
                {
                    object set = property.GetValue(Configuration, null);
                    if (set == null)
                    {
                        set = Activator.CreateInstance(type);
                        property.SetValue(Configuration, set, null);
                    }
                    IEnumerable<string> items = text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (set is HashSet<int> numbers)
                    {
                        numbers.Clear();
                        numbers.UnionWith(items.Select(i => int.Parse(i, CultureInfo.InvariantCulture)));
                    }
                    else
                    {
                        ((HashSet<string>)set).Clear();
                        ((HashSet<string>)set).UnionWith(items);
                    }
                }
                else if (type.IsEnum)
                {
                    property.SetValue(Configuration, Enum.Parse(type, text), null);
                }
                else
                {
                    property.SetValue(Configuration, Convert.ChangeType(text, type, CultureInfo.InvariantCulture), null);
                }
            }
        }

        private static IEnumerable<PropertyInfo> ParameterProperties(object Configuration)
        {
            return Configuration.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.Name != "Name" && p.Name != "InternalCode")
                .Where(p => p.PropertyType == typeof(HashSet<int>) || p.PropertyType == typeof(HashSet<string>)
                            || (p.GetSetMethod() != null && (p.PropertyType.IsPrimitive || p.PropertyType.IsEnum
                                                             || p.PropertyType == typeof(string) || p.PropertyType == typeof(decimal))));
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
