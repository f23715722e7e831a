/*
 * Checks a list of operations against the session's security manager and fails the requirement if
 * any one is refused, so every operation must pass. Refusal messages are collected line by line in
 * a StringBuilder and merged into a single failure reason. A missing session fails at once, before
 * any operation is checked.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Authorization;

public class CanExecuteMultipleHandler : AuthorizationHandler<CanExecuteMultipleRequirement>
{
    private readonly IHttpContextAccessor _httpContextAccessor;

    public CanExecuteMultipleHandler(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    protected override Task HandleRequirementAsync(
        AuthorizationHandlerContext context,
        CanExecuteMultipleRequirement requirement)
    {
        var httpContext = _httpContextAccessor.HttpContext;
        var session = httpContext?.GetSession();

        if (session == null)
        {
            context.Fail(new AuthorizationFailureReason(this, "No active session found."));
            return Task.CompletedTask;
        }

        var errors = new StringBuilder();
        // This flag is kept apart from the message buffer because a refusal can come with blank
        // text, and such a refusal must still fail the requirement.
        var refused = false;

        // Every operation is checked even after a refusal, so the reason covers all refused
        // operations and not just the first. An empty Operations list never sets refused, so it
        // succeeds.
        foreach (var operation in requirement.Operations)
        {
            var canExecute = session.SecurityManager.CanExecute(
                session.SesUser,
                operation,
                out var errorMessage,
                false,
                false,
                true
            );

            if (!canExecute)
            {
                refused = true;
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    errors.AppendLine(errorMessage);
                }
            }
        }

        // Nothing appended means no refusal gave any text. The merger is called only when there is text,
        // because it throws on blank input.
        var mergedMessage = errors.Length > 0
            ? SecurityPermissionMessageMerger.MergeCanExecuteFalseMessages(errors.ToString())
            : null;

        // Any refusal fails the requirement, even when the merged message is empty.
        if (refused)
        {
            context.Fail(new AuthorizationFailureReason(this,
                string.IsNullOrEmpty(mergedMessage) ? "You do not have permission to perform this operation." : mergedMessage));
            return Task.CompletedTask;
        }

        // This line is reached only when no operation in the list was refused.
        context.Succeed(requirement);
        return Task.CompletedTask;
    }
}
