using System.Collections.Generic;

namespace Quarinor.Face.Doors
{
    public partial class Database
    {
        /// <summary>
        /// Runs the attribute-repair script in the DOORS client over the modules under the path (setting the RQS
        /// attributes without history, change bars or modification date), one log row per module. The DOORS client
        /// is a host not rebuilt here: the script can't run, the log tells so and the result is false.
        /// </summary>
        public bool RunUpdateRMSAttributesNoHistoryNoChangeBarNoUpdateDate(string startModulePath, string user, string password, ref List<List<string>> generatedLog)
        {
            generatedLog = new List<List<string>> { new List<string> { "error", startModulePath, "The DOORS client is not available.", "false" } };
            return false;
        }
    }
}
