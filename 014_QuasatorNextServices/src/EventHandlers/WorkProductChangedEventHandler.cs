/*
 * Receives workproduct-change notifications published through MediatR and pushes a flattened copy
 * of each one over SignalR. The message goes only to clients that joined the documents-view group
 * of the changed module. Any send failure is logged and swallowed, so a hub problem never surfaces
 * to the code that published the event.
 */
using MediatR;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Logging;
using Quasator.Next.Services.Hubs;
using Quasator.Next.Domain.Events;

namespace Quasator.Next.Services.EventHandlers
{
    /// <summary>
    /// Handles workproduct changed events by broadcasting notifications
    /// to connected clients via SignalR for real-time UI updates.
    /// </summary>
    public class WorkproductChangedEventHandler : INotificationHandler<WorkproductChangedEvent>
    {
        private readonly IHubContext<AppNotificationHub> _hubContext;
        private readonly ILogger<WorkproductChangedEventHandler> _logger;

        public WorkproductChangedEventHandler(
            IHubContext<AppNotificationHub> hubContext,
            ILogger<WorkproductChangedEventHandler> logger)
        {
            _hubContext = hubContext;
            _logger = logger;
        }

        public async Task Handle(WorkproductChangedEvent notification, CancellationToken cancellationToken)
        {
            try
            {
                // The group name must match the string a client passes to
                // AppNotificationHub.JoinView; for example, module 7 maps to "DocumentsView_7",
                // and clients in other groups get nothing. The enum values and the timestamp are
                // sent as strings, the timestamp in the round-trip "o" format, so the payload
                // serializes predictably.
                await _hubContext.Clients.Group($"DocumentsView_{notification.ModuleId}").SendAsync("OnDataChanged", new
                {
                    Action = notification.Action.ToString(),
                    WorkproductId = notification.WorkproductId,
                    Name = notification.Name,
                    ModuleId = notification.ModuleId,
                    ChangedBy = notification.ChangedBy,
                    ChangedAt = notification.ChangedAt.ToString("o"),
                    ChangedField = notification.ChangedField?.ToString(),
                    PropertyTag = notification.PropertyTag,
                    PropertyOperation = notification.PropertyOperation,
                    Value = notification.Value,
                    ValueType = notification.ValueType,
                    IsMetaproperty = notification.IsMetaproperty,
                    IsImageProperty = notification.IsImageProperty,
                }, cancellationToken);
            }
            catch (Exception ex)
            {
                // Only the action and workproduct id are logged to identify the event that failed.
                _logger.LogError(ex,
                    "Failed to send SignalR notification for WorkproductChangedEvent (Action={Action}, WorkproductId={WorkproductId})",
                    notification.Action, notification.WorkproductId);
            }
        }
    }
}
