namespace Cake.DomainReuser.CM.Selector
{
    partial class OntologyBaselinesUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.ontologyBaselineDataGrid1 = new Cake.DomainReuser.CM.Selector.OntologyBaselineDataGrid();
            this.elementHost1.SuspendLayout();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(489, 463);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.ontologyBaselineDataGrid1;
            // 
            // OntologyBaselinesUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHost1);
            this.Name = "OntologyBaselinesUserControl";
            this.Size = new System.Drawing.Size(495, 482);
            this.elementHost1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private OntologyBaselineDataGrid ontologyBaselineDataGrid1;
    }
}
