namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A row of the substitute window's list of term-substitute exceptions of a pattern slot (the window's view model
    /// keeps the list, the selected row and the selected rows; it reads nothing of a row).
    /// </summary>
    public class TermSubstituteExceptionPatternSlot
    {
    }
}
