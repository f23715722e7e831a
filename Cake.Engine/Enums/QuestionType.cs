namespace Cake.Engine.Enums
{
    /// <summary>
    /// The type of a question raised while handling a quality issue, stored by its byte id; no value is named.
    /// </summary>
    public enum QuestionType : byte
    {
    }
}
