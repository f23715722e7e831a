// Cake.Utilities: the SRL content configuration's rules and defaults.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cake.Utilities
{
    public partial class SRLConfiguration
    {
        /// <summary>
        /// The artifact type that stands for a whole source (the parsers' Document).
        /// </summary>
        private const string ContainerArtifactType = "Document";

        /// <summary>
        /// A container artifact holds a source's other artifacts: it is always indexed, an artifact and a quality
        /// unit, never a requirement.
        /// </summary>
        public static bool IsContainerArtifact(string artifactType)
        {
            return string.Equals(artifactType, ContainerArtifactType, StringComparison.OrdinalIgnoreCase);
        }

        public partial class ArtifactTypeConfigurationDataTable
        {
            /// <summary>
            /// The configuration a file holds; null when no file is named or it does not exist.
            /// </summary>
            public static ArtifactTypeConfigurationDataTable GetArtifactTypeConfigurationDataTableFromFile(string fileFullPath)
            {
                if (string.IsNullOrWhiteSpace(fileFullPath) || !File.Exists(fileFullPath))
                {
                    return null;
                }
                ArtifactTypeConfigurationDataTable table = new ArtifactTypeConfigurationDataTable();
                table.ReadXml(fileFullPath);
                return table;
            }

            /// <summary>
            /// One row per type: a container as its rule fixes it, any other type indexed and read as an artifact.
            /// </summary>
            public static ArtifactTypeConfigurationDataTable GetDefaultArtifactTypeConfigurationDataTable(IEnumerable<string> artifactTypes)
            {
                ArtifactTypeConfigurationDataTable table = new ArtifactTypeConfigurationDataTable();
                foreach (string artifactType in artifactTypes ?? Enumerable.Empty<string>())
                {
                    ArtifactTypeConfigurationRow row = table.NewArtifactTypeConfigurationRow();
                    row.ArtifactType = artifactType;
                    row.AsArtifact = true;
                    row.Indexable = true;
                    row.QualityUnit = IsContainerArtifact(artifactType);
                    row.ParseMetaProperties = false;
                    row.IsTextual = false;
                    row.ParseRshps = false;
                    row.IncludeSubContentAsFlat = false;
                    table.AddArtifactTypeConfigurationRow(row);
                }
                return table;
            }

            /// <summary>
            /// A copy holding only the rows of the types given (compared without case).
            /// </summary>
            public ArtifactTypeConfigurationDataTable FilterByArtifactTypes(IEnumerable<string> artifactTypes)
            {
                HashSet<string> types = new HashSet<string>(artifactTypes ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);
                ArtifactTypeConfigurationDataTable table = new ArtifactTypeConfigurationDataTable();
                foreach (ArtifactTypeConfigurationRow row in this.Where(row => types.Contains(row.ArtifactType)))
                {
                    table.ImportRow(row);
                }
                return table;
            }
        }
    }
}
