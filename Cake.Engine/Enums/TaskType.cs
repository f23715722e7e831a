namespace Cake.Engine.Enums
{
    /// <summary>
    /// The task a thesaurus change is made under; the thesaurus editors make theirs under none.
    /// </summary>
    public enum TaskType
    {
        NoTask
    }
}
