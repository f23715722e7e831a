/*
 * Lets authorized clients add or remove their own connection from a named SignalR group, using the
 * group name exactly as the client sends it.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.SignalR;

namespace Quasator.Next.Services.Hubs
{
    [Authorize]
    public class AppNotificationHub : Hub
    {
        public async Task JoinView(string viewName)
        {
            await Groups.AddToGroupAsync(Context.ConnectionId, viewName);
        }

        public async Task LeaveView(string viewName)
        {
            await Groups.RemoveFromGroupAsync(Context.ConnectionId, viewName);
        }
    }
}
