/*
 * Dialog for picking one ontology baseline from the hosted grid. OK, Enter through the accept
 * button, or a double-click on the grid sets the dialog result to OK, and Cancel sets it to
 * Cancel. Callers read SelectedBaseline or SelectedBaselineId afterwards, and both read the grid's
 * current selection.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using System;
using System.Drawing;
using System.Windows.Forms;
using Cake.Utilities;

namespace Cake.DomainReuser.CM.Selector
{
    public partial class SelectOntologyBaseline : KnowledgeManager.PL.Base.CakeElementSelectorForm
    {
        internal int SelectedBaselineId
        {
            get
            {
                // -1 means no selection; otherwise the value is the selected baseline's
                // InternalCode.
                int id = -1;
                Ontology_Baseline b = this.ontologyBaselineDataGrid.SelectedOntologyBaseline;
                if (b != null)
                {
                    id = b.InternalCode;
                }

                return id;
            }
        }

        internal Ontology_Baseline SelectedBaseline
        {
            get { return this.ontologyBaselineDataGrid.SelectedOntologyBaseline; }
        }


        public SelectOntologyBaseline()
        {
            InitializeComponent();
            this.Icon = Cake.Utilities.WindowExtension.GetCurrentExeIcon();
            this.ontologyBaselineDataGrid.OnDataGridDoubleClick += ontologyBaselineDataGrid_OnDataGridDoubleClick;
        }

        /// <summary>
        /// Hides the base Init. The grid is set up only if the base Init succeeds, and always with
        /// baseline creation disabled.
        /// </summary>
        public new bool Init(DataStore dataStore)
        {
            bool inited = base.Init(dataStore);

            if (inited)
            {
                inited = this.ontologyBaselineDataGrid.Init(dataStore, false);
            }

            return inited;
        }

        #region Event_Management


        /// <summary>
        /// Marks Return as handled, so the key press goes no further.
        /// </summary>
        private void commentsTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
            }
        }

        #endregion

        /// <summary>
        /// A double-click accepts just as OK does; the grid rebuilds its list after this handler
        /// returns.
        /// </summary>
        private void ontologyBaselineDataGrid_OnDataGridDoubleClick(object sender, EventArgs e)
        {
            this.Accept();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Cancel();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Accept();
        }

        private void Accept()
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Overrides the base Cancel so that it sets the dialog result to Cancel.
        /// </summary>
        protected override void Cancel()
        {
            this.DialogResult = DialogResult.Cancel;
        }

    }
}
