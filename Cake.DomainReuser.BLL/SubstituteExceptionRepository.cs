using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The exceptions of the engine's stemming substitutes: the terms a substitute is not applied to.
    /// </summary>
    public class SubstituteExceptionRepository
    {
        private readonly CAKEEngine engine;

        public SubstituteExceptionRepository(CAKEEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// The exceptions of the substitute (of every substitute when null).
        /// </summary>
        public SubstituteExceptionsDataSet.SubstituteExceptionsDataTable GetSubstituteExceptionsForDataGridView(Substitute substitute = null)
        {
            SubstituteExceptionsDataSet.SubstituteExceptionsDataTable table = new SubstituteExceptionsDataSet.SubstituteExceptionsDataTable();
            foreach (S_Exception exception in engine.SubstituteExceptions.Values.Where(e => substitute == null || e.Substitute == substitute))
            {
                table.AddSubstituteExceptionsRow(exception);
            }
            return table;
        }

        /// <summary>
        /// Adds the term as an exception of the substitute (handed back in exception); refused when it already
        /// is one or either is missing.
        /// </summary>
        public bool AddExceptiontoSubstitute(Substitute substitute, Term term, ref S_Exception exception)
        {
            if (substitute == null || term == null || substitute.S_Exceptions().Any(e => e.Term == term))
            {
                return false;
            }
            exception = engine.AddSubstituteException(substitute, term);
            return true;
        }

        public bool DeleteException(S_Exception exception)
        {
            if (exception == null || !engine.SubstituteExceptions.Remove(exception.InternalCode))
            {
                return false;
            }
            exception.State = CAKEElementState.Deleted;
            return true;
        }
    }
}
