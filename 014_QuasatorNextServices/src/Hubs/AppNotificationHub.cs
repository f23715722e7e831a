using Infrastructure.QueryUtils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.SignalR;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Hubs
{
    [Authorize]
    public class AppNotificationHub : Hub
    {
        private const string DocumentsViewPrefix = "DocumentsView_";

        /// <summary>
        /// A module's documents view (DocumentsView_{moduleId}, to which the module's workproduct changes are sent)
        /// is joined only when the user's access levels grant the module, as the module's reads.
        /// </summary>
        public async Task JoinView(string viewName)
        {
            if (viewName.StartsWith(DocumentsViewPrefix, StringComparison.Ordinal)
                && int.TryParse(viewName[DocumentsViewPrefix.Length..], out var moduleId)
                && AccessLevelExtensions.IsHidden(moduleId, Context.GetHttpContext()?.GetSession()?.AccessLevelForCurrentUser ?? new()))
            {
                throw new HubException($"Module {moduleId} is not open to this user.");
            }

            await Groups.AddToGroupAsync(Context.ConnectionId, viewName);
        }

        public async Task LeaveView(string viewName)
        {
            await Groups.RemoveFromGroupAsync(Context.ConnectionId, viewName);
        }
    }
}
