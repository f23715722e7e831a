/*
 * Carries the list of operation names that the multiple-operation handler checks one by one.
 */
using Microsoft.AspNetCore.Authorization;

namespace Quasator.Next.Services.Authorization;

public class CanExecuteMultipleRequirement : IAuthorizationRequirement
{
    public CanExecuteMultipleRequirement(List<string> operations)
    {
        Operations = operations;
    }

    public List<string> Operations { get; }
}
