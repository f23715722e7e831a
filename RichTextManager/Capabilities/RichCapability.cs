namespace RichTextManager.Capabilities;

/// <summary>
/// The capability settings of a module's source.
/// </summary>
public class RichCapability : IRichCapability
{
    public bool SupportsHtml { get; set; }
}
