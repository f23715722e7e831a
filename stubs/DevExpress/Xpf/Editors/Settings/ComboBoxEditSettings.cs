// Stand-in for DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings: the column's cells pick their value from a list.
using System.Collections;

namespace DevExpress.Xpf.Editors.Settings
{
    public class ComboBoxEditSettings : BaseEditSettings
    {
        public IEnumerable ItemsSource { get; set; }

        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }
    }
}
