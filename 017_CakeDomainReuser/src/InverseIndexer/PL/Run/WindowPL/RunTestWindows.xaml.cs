/*
 * The window only hosts RunUserControl, which is declared in its XAML. Both Init overloads pass
 * their arguments through unchanged, one taking an Engine artifact and the other a BLL
 * transformation, with defaults of KM and false for the trailing options. Dispose also forwards to
 * the control.
 */
using Cake.DomainReuser.InverseIndexer.PL.TransformationTab.SelectorWindow;
using Core.Enums;
using System.Windows;

namespace Cake.DomainReuser.InverseIndexer.PL.Run.WindowPL
{
    /// <summary>
    /// The window that runs or tests a transformation: it hosts the run screen (RunTestUserControl).
    /// </summary>
    public partial class RunTestWindows : Window
    {
        public RunTestWindows(Window owner)
        {
            // Owner is set after InitializeComponent, so the XAML-declared RunUserControl already
            // exists when Init forwards to it.
            InitializeComponent();
            Owner = owner;
        }

        public bool Init(BLL.DataStore dataStore, Engine.Artifact transformation, SelectorTransformationWindow.FilterTransformations filterTransformations, bool allowToChangeTransformation = false, RQSApp app = RQSApp.KM, bool disposeSourceEngineLicence = false)
        {
            // The control's result is returned unchanged, so a false return from Init means the
            // control refused to set up.
            return RunUserControl.Init(dataStore, transformation, filterTransformations, allowToChangeTransformation, app, disposeSourceEngineLicence);
        }

        public bool Init(BLL.DataStore dataStore, BLL.InverseIndexer.Transformation transformation, SelectorTransformationWindow.FilterTransformations filterTransformations, bool allowToChangeTransformation = false, RQSApp app = RQSApp.KM, bool disposeSourceEngineLicence = false)
        {
            return RunUserControl.Init(dataStore, transformation, filterTransformations, allowToChangeTransformation, app, disposeSourceEngineLicence);
        }

        public void Dispose()
        {
            // The window owns nothing itself; disposal is entirely the hosted control's work.
            RunUserControl.Dispose();
        }
    }
}
