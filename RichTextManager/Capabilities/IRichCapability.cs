namespace RichTextManager.Capabilities;

/// <summary>
/// What rich text the source of a module keeps (stored serialized with its type name per module).
/// </summary>
public interface IRichCapability
{
    /// <summary>
    /// True when the source keeps descriptions as HTML; false when it keeps plain text only.
    /// </summary>
    bool SupportsHtml { get; }
}
