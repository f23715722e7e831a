using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Quarinor.Face
{
    public partial interface IDatabase
    {
        /// <summary>
        /// The connection string as stored ("key=value;..."); setting it reads its parameters again.
        /// </summary>
        string ConnectionSource { get; set; }

        /// <summary>
        /// The connection string to store for the connected project, with the quality database choice.
        /// </summary>
        string RmsConnectionSource { get; }

        Dictionary<string, string> ConnectionParams { get; }

        ReadOnlyCollection<IProject> Projects { get; }

        bool UseActiveQualityDatabase { get; set; }

        string CustomQualityDatabase { get; set; }

        bool Connect();

        IProject GetProjectByCode(string code);
    }
}
