namespace Quasator.Next.Domain.Dtos.Quality;

/// <summary>
/// Information about the technological artifacts attached to this workproduct and their instances.
/// </summary>
public class TypesInfoDto
{
    /// <summary>
    /// Header to display before the information.
    /// </summary>
    public string Header { get; set; }

    /// <summary>
    /// Text to display.
    /// </summary>
    public string Text { get; set; }
}
