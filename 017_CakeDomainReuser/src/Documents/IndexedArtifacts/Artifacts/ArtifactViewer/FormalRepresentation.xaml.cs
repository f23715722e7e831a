/*
 * Code-behind for a user control whose only logic is disposal: Dispose disposes
 * formalRepresentationModelView and then clears the reference.
 */
using System;
using System.Windows.Controls;
using Cake.Engine;
using System.Windows.Interop;
using Cake.Utilities;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer
{
    /// <summary>
    /// Interaction logic for FormalRepresentation.xaml
    /// </summary>
    public partial class FormalRepresentation : UserControl, IDisposable
    {

        #region Constructor
        public FormalRepresentation()
        {
            InitializeComponent();
        }
        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            if (formalRepresentationModelView != null)
            {
                formalRepresentationModelView.Dispose();
            }
            // Clearing the reference makes a second Dispose call skip the inner Dispose through
            // the null check.
            formalRepresentationModelView = null;
        }

        #endregion


    }


}
