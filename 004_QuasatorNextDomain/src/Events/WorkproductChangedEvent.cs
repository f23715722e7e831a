using MediatR;

namespace Quasator.Next.Domain.Events
{
    /// <summary>
    /// Event published when a workproduct is created, updated, or deleted.
    /// Contains all information needed to perform partial updates on GROUPS.
    /// </summary>
    public class WorkproductChangedEvent : INotification
    {
        /// <summary>
        /// The action performed (Create, Update, Delete)
        /// </summary>
        public ChangeAction Action { get; init; }

        /// <summary>
        /// The ID of the affected workproduct
        /// </summary>
        public int WorkproductId { get; init; }

        /// <summary>
        /// The module ID that contains this workproduct
        /// </summary>
        public int ModuleId { get; init; }

        /// <summary>
        /// The workproduct name (needed for index update)
        /// </summary>
        public string Name { get; init; } = string.Empty;

        /// <summary>
        /// Session ID for SignalR group identification
        /// </summary>
        public string SessionId { get; init; } = string.Empty;

        // ============================================================
        // PROPERTY CHANGE INFORMATION (for Updates)
        // ============================================================

        /// <summary>
        /// Indicates what field was changed (Description, Attribute, ChoiceResult)
        /// </summary>
        public WorkproductChangedField? ChangedField { get; init; }

        /// <summary>
        /// The PropertyTag of the attribute that changed (if ChangedField = Attribute or ChoiceResult)
        /// Used to determine which GROUP and PROPERTY to update
        /// Example: "extendedProperties.extendedStrings[0]"
        /// </summary>
        public string? PropertyTag { get; init; }

        /// <summary>
        /// The operation performed on the property
        /// </summary>
        public string? PropertyOperation { get; init; }

        /// <summary>
        /// The new value (this becomes part of the property VALUES array)
        /// </summary>
        public string? Value { get; init; }

        /// <summary>
        /// Value type for the new value
        /// </summary>
        public string? ValueType { get; init; }

        /// <summary>
        /// Indicates if this is a metaproperty (affects GROUP routing)
        /// </summary>
        public bool? IsMetaproperty { get; init; }

        /// <summary>
        /// Indicates if this is an image property (affects GROUP routing)
        /// </summary>
        public bool? IsImageProperty { get; init; }

        // ============================================================
        // METADATA
        // ============================================================

        /// <summary>
        /// User ID who made the change
        /// </summary>
        public string ChangedBy { get; init; } = string.Empty;

        /// <summary>
        /// Timestamp of the change
        /// </summary>
        public DateTime ChangedAt { get; init; } = DateTime.UtcNow;
    }
}
