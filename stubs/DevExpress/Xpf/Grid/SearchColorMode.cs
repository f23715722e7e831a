// Stand-in for the DevExpress view setting of how rows not matching the search are shown.
namespace DevExpress.Xpf.Grid
{
    public enum SearchColorMode
    {
        Default,
        FadingOut
    }
}
