/*
 * Carries a single operation name for the handler to check against the session's permissions.
 */
using Microsoft.AspNetCore.Authorization;

namespace Quasator.Next.Services.Authorization;

public class CanExecuteRequirement : IAuthorizationRequirement
{
    public CanExecuteRequirement(string operation)
    {
        Operation = operation;
    }

    public string Operation { get; }
}
