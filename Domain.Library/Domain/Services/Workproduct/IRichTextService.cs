namespace Domain.Services.Workproduct;

/// <summary>
/// The rich text (HTML, RTF) of workproduct descriptions.
/// </summary>
public interface IRichTextService
{
}
