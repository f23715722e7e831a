namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    partial class Suggestions
    {
        private System.Windows.Forms.Label countLabel;
        private System.Windows.Forms.Integration.ElementHost elementHost;
        private SuggestionsDatagrid suggestionsDatagrid;

        /// <summary>
        /// The count over the grid's host.
        /// </summary>
        private void InitializeComponent()
        {
            this.countLabel = new System.Windows.Forms.Label();
            this.elementHost = new System.Windows.Forms.Integration.ElementHost();
            this.suggestionsDatagrid = new SuggestionsDatagrid();
            this.SuspendLayout();
            // 
            // countLabel
            // 
            this.countLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.countLabel.Name = "countLabel";
            this.countLabel.Size = new System.Drawing.Size(600, 20);
            // 
            // elementHost
            // 
            this.elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost.Name = "elementHost";
            this.elementHost.Child = this.suggestionsDatagrid;
            // 
            // Suggestions
            // 
            this.Controls.Add(this.elementHost);
            this.Controls.Add(this.countLabel);
            this.Name = "Suggestions";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }
    }
}
