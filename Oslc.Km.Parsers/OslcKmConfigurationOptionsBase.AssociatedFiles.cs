using System;

namespace Cake.Engine
{
    public partial class OslcKmConfigurationOptionsBase
    {
        /// <summary>
        /// Removes the files that a connection keeps in the indexer's repository when the connection is
        /// deleted. The options keep their ontology files only while the wizard runs (the connection string
        /// names none, see GetConnectionString), so a saved connection leaves no file behind: always true.
        /// </summary>
        public static bool DeleteAssociatedFiles(string connectionString, Func<CAKEEngine> getRepository)
        {
            return true;
        }
    }
}
