namespace Cake.Engine.Enums
{
    /// <summary>
    /// The type of a question raised while handling a quality issue, stored by its byte id. No file names its values.
    /// </summary>
    public enum QuestionType : byte
    {
    }
}
