/*
 * Validates one XMLUriTypeSettings entry and turns it into a usable Uri type. The constructor
 * checks the name, the can-be-processed flag, the optional config file and the processor assembly,
 * then loads the processor by reflection. It also confirms that the processor's Uri type is a
 * public, concrete KUri subclass with a public parameterless constructor. Every failed check
 * throws ArgumentException naming the offending value, so a constructed instance always holds a
 * processor. GetNewKUri then creates KUri instances of that type on demand.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Ralleno.NET.Core.DataModel;
using Ralleno.NET.Core.Utils;

namespace Ralleno.NET.Core.CrawlerOLD {
    public class UriTypeSettings {
        internal UriTypeSettings(XMLUriTypeSettings data) {
            Regex typeName = new Regex(@"\w(\w\d)*");
            if (string.IsNullOrEmpty(data.Name) || !typeName.IsMatch(data.Name)) {
                throw (new ArgumentException($"\"{data.Name}\" is not a valid Uri type name."));
            }
            if (!data.CanBeProcessed.HasValue) {
                throw (new ArgumentException($"No can-be-processed configuration for the Uri type {data.Name}."));
            }
            // An empty config path becomes null and is passed to the processor constructor as
            // null; a non-empty path must name an existing file.
            if (string.IsNullOrEmpty(data.ProcessorConfig)) {
                data.ProcessorConfig = null;
            } else if (!File.Exists(data.ProcessorConfig)) {
                throw (new ArgumentException($"\"{data.ProcessorConfig}\" is not a valid processor config file for Uri type {data.Name}."));
            }
            if (string.IsNullOrEmpty(data.ProcessorAssembly) || !File.Exists(data.ProcessorAssembly)) {
                throw (new ArgumentException($"\"{data.ProcessorAssembly}\" is not a valid assembly file for Uri type {data.Name}."));
            }
            // GetProcessor returns null instead of throwing, so load and reflection errors all
            // surface as the invalid-class message below.
            RallenoProccesor Processor = GetProcessor(data.ProcessorAssembly, data.ProcessorFullname, data.ProcessorConfig);
            if (Processor == null) {
                throw (new ArgumentException($"\"{data.ProcessorFullname}\" is not a valid processor class in the assembly {data.ProcessorAssembly} for Uri type {data.Name}."));
            }
            Type UriClass = Processor.GetUriType();
            // These checks ensure that GetNewKUri finds a public parameterless constructor to
            // invoke.
            if ((UriClass == null) || UriClass.IsAbstract || !UriClass.IsPublic || !(UriClass.IsClass) || !(UriClass.IsSubclassOf(typeof(KUri))) || (UriClass.GetConstructor(Type.EmptyTypes) == null) || !(UriClass.GetConstructor(Type.EmptyTypes).IsPublic)) {
                throw (new ArgumentException($"Processor {data.ProcessorFullname} does not define a valid KUri class for Uri type {data.Name}."));
            }
            CanBeProcessed = data.CanBeProcessed.Value;
            Name = data.Name;
            this.Processor = Processor;
        }

        public bool CanBeProcessed { get; private set; }

        public string Name { get; private set; }

        public RallenoProccesor Processor { get; private set; }

        /// <summary>
        /// Asks the processor for its Uri type on each call and returns a new instance every time.
        /// </summary>
        public KUri GetNewKUri () {
            return (Processor.GetUriType().GetConstructor(Type.EmptyTypes).Invoke(Type.EmptyTypes) as KUri);
        }

        /// <summary>
        /// Returns null on any exception, including a missing assembly or a constructor that
        /// throws.
        /// </summary>
        private static RallenoProccesor GetProcessor (string assembly, string name, string config) {
            try {
                Type processorClass = Assembly.LoadFrom(assembly).GetType(name);
                RallenoProccesor Processor = null;
                // Only a public, non-abstract class deriving from RallenoProccesor is
                // accepted.
                if ((processorClass != null) && processorClass.IsClass && processorClass.IsPublic && !(processorClass.IsAbstract) && processorClass.IsSubclassOf(typeof(RallenoProccesor))) {
                    // Only a public constructor taking exactly one string is used, and config may
                    // be null.
                    var constructor = processorClass.GetConstructor(new Type[] { typeof(string) });
                    if ((constructor != null) && constructor.IsPublic) {
                        Processor = constructor.Invoke(new object[] { config }) as RallenoProccesor;
                    }
                }
                return Processor;
            } catch {
                return null;
            }
        }
    }
}
