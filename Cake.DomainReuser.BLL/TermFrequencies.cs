using System.Data;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The data set the terminology import screens hold for term frequencies (their designers create it).
    /// </summary>
    public class TermFrequencies : DataSet
    {
    }
}
