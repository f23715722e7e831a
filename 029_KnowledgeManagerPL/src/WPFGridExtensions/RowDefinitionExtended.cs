using Cake.Utilities;

namespace KnowledgeManager.PL.WPFGridExtensions
{
    /// <summary>
    /// A grid row that can be hidden (Visible), giving its height back to the other rows: the row of
    /// Cake.Utilities under the name this library's XAML uses.
    /// </summary>
    public class RowDefinitionExtended : RowDefinitionExtended_Utilities
    {
    }
}
