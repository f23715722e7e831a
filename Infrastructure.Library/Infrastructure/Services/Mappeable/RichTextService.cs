using Domain.Services.Workproduct;

namespace Infrastructure.Services.Mappeable;

/// <summary>
/// The rich text (HTML, RTF) of workproduct descriptions.
/// </summary>
public class RichTextService : IRichTextService
{
}
