namespace Quasator.Next.Domain.Dtos;

/// <summary>
/// Body of POST session/login.
/// </summary>
public class LoginRequestDto
{
    public string? Username { get; set; }
    public string? Password { get; set; }
    public string? DeviceId { get; set; }
}
