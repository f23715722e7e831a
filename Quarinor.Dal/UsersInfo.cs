using System.Collections.Generic;

namespace Quarinor.Dal
{
    /// <summary>
    /// Correctness counts per user of an assessment group.
    /// </summary>
    public class UsersInfo : List<UserInfo>
    {
    }
}
