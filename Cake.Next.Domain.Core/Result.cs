namespace Cake.Next.Domain.Core;

/// <summary>
/// Holds either the value of a successful call or the error of a failed one.
/// </summary>
public class Result<T, E>
{
    public bool IsSuccess { get; }
    public bool IsFailure => !IsSuccess;
    public T Value { get; }
    public E Error { get; }

    private Result(bool isSuccess, T value, E error)
    {
        IsSuccess = isSuccess;
        Value = value;
        Error = error;
    }

    public static Result<T, E> Success(T value) => new(true, value, default!);

    public static Result<T, E> Failure(E error) => new(false, default!, error);

    public static implicit operator Result<T, E>(T value) => Success(value);
}
