// Stand-in for Itenso RTF's RtfVisualSpecialCharKind: the special characters that RTF names by control words
// (\tab, \~, \_, \-, \emdash, \endash, \emspace, \enspace, \qmspace, \bullet, \lquote, \rquote, \ldblquote, \rdblquote).
namespace Itenso.Rtf
{
    public enum RtfVisualSpecialCharKind
    {
        Tabulator,
        NonBreakingSpace,
        NonBreakingHyphen,
        OptionalHyphen,
        EmDash,
        EnDash,
        EmSpace,
        EnSpace,
        QmSpace,
        Bullet,
        LeftSingleQuote,
        RightSingleQuote,
        LeftDoubleQuote,
        RightDoubleQuote
    }
}
