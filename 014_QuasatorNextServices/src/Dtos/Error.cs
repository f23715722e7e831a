namespace Quasator.Next.Services.Dtos;

/// <summary>
/// The body of an error answer: a message, or another value describing the error.
/// </summary>
public class Error<T>
{
    public T Message { get; }

    public Error(T message)
    {
        Message = message;
    }
}
