namespace Domain.Constants;

/// <summary>
/// Values the modules (documents) carry in their properties.
/// </summary>
public static class DocumentConstants
{
    /// <summary>
    /// The connector identifier of a module kept in the repository itself (no outside source), whose workproducts
    /// may be written.
    /// </summary>
    public const string CONNECTOR_IDENTIFIER_NATIVE_CONNECTOR = "NativeConnector";

    /// <summary>
    /// The module property holding the connector identifier.
    /// </summary>
    public const string CONNECTION_IDENTIFIER_TAG = "ConnectionIdentifier";
}
