using System.Collections.Generic;
using System.Globalization;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// The definition of the knowledge library an engine is (or is made into): its name (Uri), description,
    /// version and type, the baseline it comes from and the history of its saved definitions, newest first.
    /// </summary>
    public class LibDef
    {
        public LibDef(int InternalCode, string Uri, string Description, double Version, LibType Type)
        {
            this.InternalCode = InternalCode;
            this.Uri = Uri;
            this.Description = Description;
            this.Version = Version;
            this.Type = Type;
        }

        public int InternalCode { get; private set; }

        public string Uri { get; set; }

        public string Description { get; set; }

        public double Version { get; set; }

        public LibType Type { get; set; }

        public int? RelatedBaseline { get; set; }

        public List<string> History { get; set; }

        /// <summary>
        /// Makes this the engine's library definition, its values written as the parameters of the definition's
        /// stored configuration (the engine's AI with the definition's code, named as the library).
        /// </summary>
        public void Save(CAKEEngine Engine)
        {
            Engine.LibraryDefinition = this;
            AI definitionAI = Engine.AIFromCode(InternalCode);
            if (definitionAI != null)
            {
                definitionAI.Name = Uri;
                definitionAI.Parameters["Description"] = Description ?? string.Empty;
                definitionAI.Parameters["Version"] = Version.ToString(CultureInfo.InvariantCulture);
                definitionAI.Parameters["Type"] = Type.ToString();
                definitionAI.Parameters["RelatedBaseline"] = RelatedBaseline.HasValue ? RelatedBaseline.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
                definitionAI.Parameters["History"] = History != null ? string.Join("\n", History) : string.Empty;
            }
        }

        /// <summary>
        /// The definition a library definition's stored configuration holds, as Save writes it.
        /// </summary>
        public static LibDef FromAI(AI DefinitionAI)
        {
            Dictionary<string, string> parameters = DefinitionAI.Parameters;
            string value;
            LibDef definition = new LibDef(DefinitionAI.InternalCode, DefinitionAI.Name, parameters.TryGetValue("Description", out value) ? value : string.Empty,
                parameters.TryGetValue("Version", out value) ? double.Parse(value, CultureInfo.InvariantCulture) : 1,
                parameters.TryGetValue("Type", out value) ? (LibType)System.Enum.Parse(typeof(LibType), value) : LibType.Context);
            if (parameters.TryGetValue("RelatedBaseline", out value) && value.Length > 0)
            {
                definition.RelatedBaseline = int.Parse(value, CultureInfo.InvariantCulture);
            }
            if (parameters.TryGetValue("History", out value) && value.Length > 0)
            {
                definition.History = new List<string>(value.Split('\n'));
            }
            return definition;
        }
    }
}
