// Stand-in for Ascend.NET's RenderMode: how a gradient control fills its background.
namespace Ascend.Windows.Forms
{
    public enum RenderMode
    {
        /// <summary>The plain back colour.</summary>
        None,
        /// <summary>The control's gradient colours.</summary>
        Gradient,
        /// <summary>The control's gradient colours (the stand-in has no system theme of its own).</summary>
        System
    }
}
