using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.Domain.LightOntology.Semantics
{
    /// <summary>
    /// The semantics screen (clusters or relationship types) in the main window's WinForms panel: the WPF semantics
    /// control hosted; needRefreshIntegrity tells when the integrity checks must run again.
    /// </summary>
    public class Semantics : UserControl
    {
        private readonly SemanticsUserControl semanticsUserControl = new SemanticsUserControl();

        public EventHandler needRefreshIntegrity;

        public Semantics()
        {
            ElementHost host = new ElementHost { Dock = DockStyle.Fill, Child = semanticsUserControl };
            Controls.Add(host);
        }

        public bool Init(DataStore dataStore, SemanticType semanticType)
        {
            return semanticsUserControl.Init(dataStore, semanticType, SymmetricRelationshipTypeType.AllTypes);
        }

        /// <summary>
        /// Reloads the items' terms from the engine.
        /// </summary>
        public void LoadDatagrid()
        {
            semanticsUserControl.LoadDatagrid(true);
        }
    }
}
