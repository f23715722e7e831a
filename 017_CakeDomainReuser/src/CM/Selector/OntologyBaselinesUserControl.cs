/*
 * Windows Forms wrapper that hosts the WPF baseline grid. It forwards Init and ApplyFilter to the
 * grid and re-raises the grid's create-baseline request with itself as sender.
 */
using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.CM.Selector
{
    public partial class OntologyBaselinesUserControl : UserControl
    {
        DataStore _dataStore;

        public event EventHandler OnCreateBaselineRequested;
  

        public OntologyBaselinesUserControl()
        {
            InitializeComponent();

            // The subscription is made in the constructor, so create requests are forwarded even
            // before Init runs.
            this.ontologyBaselineDataGrid1.OnCreateBaselineRequested += OntologyBaselineDataGrid1_OnCreateBaselineRequested;
        }

        public bool Init(DataStore dataStore, bool canCreateBaselines)
        {
            this._dataStore = dataStore;
            // The result is the grid's Init result.
            return this.ontologyBaselineDataGrid1.Init(dataStore, canCreateBaselines);
        }

        private void OntologyBaselineDataGrid1_OnCreateBaselineRequested(object sender, EventArgs e)
        {
            if (this.OnCreateBaselineRequested != null)
            {
                this.OnCreateBaselineRequested.Invoke(this, null);
            }
        }

        internal void ApplyFilter()
        {
            this.ontologyBaselineDataGrid1.ApplyFilter();
        }

    }
}
