// Stand-in for DevExpress.Xpf.Editors.DateNavigator: a calendar the user picks dates in (SelectedDates, SelectedDatesChanged).
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class DateNavigator : Calendar
    {
    }
}
