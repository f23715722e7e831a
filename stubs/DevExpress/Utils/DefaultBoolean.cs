// Stand-in for DevExpress.Utils.DefaultBoolean: true, false or the view's default.
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }
}
