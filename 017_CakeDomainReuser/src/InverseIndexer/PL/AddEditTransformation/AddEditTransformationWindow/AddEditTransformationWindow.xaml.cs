using Cake.Engine;
using System.Windows;

namespace Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.AddEditTransformationWindow
{
    /// <summary>
    /// The transformation editor's window: it hosts the links editor (ManagmentUserControl) on a transformation, new
    /// when the artifact given is null; OK saves it.
    /// </summary>
    public partial class AddEditTransformationWindow : Window
    {
        public AddEditTransformationWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The transformation edited (the one made when none was given).
        /// </summary>
        public Artifact Transformation
        {
            get { return ManagmentUserControl._Transformation; }
        }

        public bool Init(BLL.DataStore dataStore, ref Artifact transformation, int initialIndexerConfiguration, string assemblyTitle, string activeUser, Core.Enums.RQSApp app, bool disposeSourceEngineLicence = false)
        {
            return ManagmentUserControl.Init(dataStore, ref transformation, this, app, assemblyTitle, activeUser, disposeSourceEngineLicence);
        }

        public bool InitForModelGeneration(BLL.DataStore dataStore, ref Artifact transformation, int initialIndexerConfiguration, string assemblyTitle, string activeUser, Core.Enums.RQSApp app, bool disposeSourceEngineLicence = false)
        {
            return ManagmentUserControl.InitForModelGeneration(dataStore, ref transformation, this, app, assemblyTitle, activeUser, disposeSourceEngineLicence);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            ManagmentUserControl.Save();
            DialogResult = true;
        }
    }
}
