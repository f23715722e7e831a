namespace Cake.Next.Domain.Core;

/// <summary>
/// An error returned by a service: a short code and a readable detail.
/// </summary>
public class AppError
{
    public string Code { get; }
    public string Details { get; }

    public AppError(string title, string message)
    {
        Code = title;
        Details = message;
    }

    public override string ToString() => $"{Code}: {Details}";
}
