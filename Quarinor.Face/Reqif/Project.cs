/*
 * Reads a ReqIF XML file lazily, exposing its specifications as blocks and its attribute
 * definitions as columns. The XDocument is loaded by the first Elements call and reused until
 * Close drops it, so every later query reads the same tree. Block configurations are written to
 * and read from the side file with XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Quarinor.Face.Configs;

namespace Quarinor.Face.Reqif
{
    /// <summary>
    /// A ReqIF document: its specifications are the blocks, its spec-object types give the columns
    /// (attribute long names, by type) the blocks can be configured with. The block configurations are
    /// kept beside the document in "&lt;document&gt;.eqa".
    /// </summary>
    public class Project : IProject
    {
        /// <summary>
        /// Null until the first Elements call loads the file, and null again after Close.
        /// </summary>
        private XDocument document;

        public Project(IDatabase database, string location)
        {
            Database = database;
            Location = location;
        }

        public IDatabase Database { get; }

        public string Location { get; }

        public string Name => Path.GetFileNameWithoutExtension(Location);

        /// <summary>
        /// The file path doubles as the code, so two projects for the same path share a code.
        /// </summary>
        public string Code => Location;

        public string ApplicationName => "ReqIF";

        public IEnumerable<IBlock> Blocks
        {
            get
            {
                // Every read wraps each SPECIFICATION element in a new Block. The list is
                // materialized, so callers can enumerate it more than once.
                return Elements("SPECIFICATION")
                    .Select(s => new Block(this, s))
                    .ToList();
            }
        }

        /// <summary>
        /// The attribute long names of each spec-object type, by type long name.
        /// </summary>
        public SortedDictionary<string, List<string>> AvailableColumns
        {
            get
            {
                var columns = new SortedDictionary<string, List<string>>();
                foreach (XElement type in Elements("SPEC-OBJECT-TYPE"))
                {
                    // A type without LONG-NAME is keyed by its IDENTIFIER, and types sharing a key
                    // keep the later type's list. The prefix matches every value kind, such as
                    // ATTRIBUTE-DEFINITION-STRING; definitions without a long name are dropped.
                    columns[(string)type.Attribute("LONG-NAME") ?? (string)type.Attribute("IDENTIFIER")] = type.Descendants()
                        .Where(e => e.Name.LocalName.StartsWith("ATTRIBUTE-DEFINITION-", StringComparison.Ordinal))
                        .Select(e => (string)e.Attribute("LONG-NAME")).Where(n => n != null).ToList();
                }
                return columns;
            }
        }

        public HashSet<string> GetBlockCodes()
        {
            // Goes through Blocks, which loads the document on first use.
            return new HashSet<string>(Blocks.Select(b => b.Code));
        }

        public bool IsLoadingLogVerboseLevelEnabled()
        {
            return false;
        }

        public void Close()
        {
            // Drops the loaded tree, so the next Elements call loads the file from disk again.
            document = null;
        }

        /// <summary>
        /// The saved block configurations; null when none were saved or the file is not one.
        /// </summary>
        public ProjectConfiguration LoadConfiguration()
        {
            string file = ConfigurationFile;
            if (!File.Exists(file))
            {
                return null;
            }
            try
            {
                using (FileStream stream = File.OpenRead(file))
                {
                    // A file that is not a serialized ProjectConfiguration makes XmlSerializer
                    // throw InvalidOperationException, which becomes null below.
                    return (ProjectConfiguration)new XmlSerializer(typeof(ProjectConfiguration)).Deserialize(stream);
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        public bool SaveConfiguration(ProjectConfiguration configuration)
        {
            try
            {
                // File.Create replaces any earlier configuration file completely.
                using (FileStream stream = File.Create(ConfigurationFile))
                {
                    new XmlSerializer(typeof(ProjectConfiguration)).Serialize(stream, configuration);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        private string ConfigurationFile => Path.ChangeExtension(Location, "eqa");

        internal IEnumerable<XElement> Elements(string localName)
        {
            if (document == null)
            {
                document = XDocument.Load(Location);
            }
            // Matches local names only, so elements are found whatever XML namespace the document
            // declares.
            return document.Descendants().Where(e => e.Name.LocalName == localName);
        }
    }
}
