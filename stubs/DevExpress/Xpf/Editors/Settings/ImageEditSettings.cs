// Stand-in for DevExpress.Xpf.Editors.Settings.ImageEditSettings: the column's cells show their value as an image.
namespace DevExpress.Xpf.Editors.Settings
{
    public class ImageEditSettings : BaseEditSettings
    {
    }
}
