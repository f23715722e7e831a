using SRL.Mappings.Core.Traceability;

namespace Quarinor.Bll
{
    public partial class DataBaseManager
    {
        private TraceabilityRepository traceabilityRepository;

        /// <summary>
        /// The traceability architecture (traceability modules and traces) of the session's database.
        /// </summary>
        public TraceabilityRepository TraceabilityRepository
        {
            get { return traceabilityRepository ?? (traceabilityRepository = new TraceabilityRepository(_database.Connections)); }
        }
    }
}
