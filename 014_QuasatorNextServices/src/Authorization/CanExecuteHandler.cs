/*
 * Checks one named operation against the security manager of the caller's session during ASP.NET
 * Core authorization. The requirement succeeds when the check passes and fails with a reason
 * otherwise. The session is read from the current HTTP context through the accessor, so the
 * handler only has a session to check while a request is in progress.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Authorization;

public class CanExecuteHandler : AuthorizationHandler<CanExecuteRequirement>
{
    private readonly IHttpContextAccessor _httpContextAccessor;

    public CanExecuteHandler(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    protected override Task HandleRequirementAsync(
        AuthorizationHandlerContext context,
        CanExecuteRequirement requirement)
    {
        var httpContext = _httpContextAccessor.HttpContext;
        // The null-conditional keeps a missing HttpContext from throwing, so a missing context and
        // a missing session both end in the failure branch below.
        var session = httpContext?.GetSession();

        if (session == null)
        {
            context.Fail(new AuthorizationFailureReason(this, "No active session found."));
            return Task.CompletedTask;
        }

        var canExecute = session.SecurityManager.CanExecute(
            session.SesUser,
            requirement.Operation,
            out var errorPermissionMessage,
            false,
            false,
            true
        );

        if (canExecute)
        {
            context.Succeed(requirement);
        }
        else
        {
            // A blank message from the security manager is replaced with a generic one, so the
            // failure reason always carries some text.
            context.Fail(new AuthorizationFailureReason(
                this,
                string.IsNullOrWhiteSpace(errorPermissionMessage) ? 
                        "You do not have permission to perform this operation." : 
                        errorPermissionMessage
                )
            );
        }

        return Task.CompletedTask;
    }
}
