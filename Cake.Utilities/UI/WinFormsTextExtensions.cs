// Cake.Utilities: a text shown in a WinForms label keeps its ampersands instead of turning them into
// mnemonics.
namespace Cake.Utilities
{
    public static class WinFormsTextExtensions
    {
        public static string EscapeAmpersands(this string text)
        {
            return text?.Replace("&", "&&");
        }
    }
}
