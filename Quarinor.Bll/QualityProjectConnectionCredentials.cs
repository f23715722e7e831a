using System.Xml.Serialization;
using Quarinor.Dal;

namespace Quarinor.Bll
{
    /// <summary>
    /// The user and password remembered for one connection of a quality project. The password is
    /// kept as the callers give it (encrypted by them).
    /// </summary>
    public class QualityProjectConnectionCredentials
    {
        public int ConnectionId { get; set; }

        public string UID { get; set; }

        public string Passwd { get; set; }

        /// <summary>
        /// The connection row these credentials were looked up for (not saved).
        /// </summary>
        [XmlIgnore]
        public QualityProjectDataSet.QualityProjectConnectionRow Connection { get; set; }
    }
}
