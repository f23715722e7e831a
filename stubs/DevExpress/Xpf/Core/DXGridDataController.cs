// Stand-in for DevExpress's DXGridDataController (DevExpress.Xpf.Core): the switch that stops the grids reporting
// cross-thread access; the stand-in grids run on their own thread only, so it is only kept.
namespace DevExpress.Xpf.Core
{
    public static class DXGridDataController
    {
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}
