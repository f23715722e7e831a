namespace Quarinor.Bll.Services.Core.Errors
{
    /// <summary>
    /// Values of the ErrorType field of the authoring library's Rat outputs, which is an int.
    /// </summary>
    public static class RatErrorType
    {
        public const int None = 0;
    }
}
