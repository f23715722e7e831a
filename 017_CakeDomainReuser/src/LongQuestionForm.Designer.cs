namespace Cake.DomainReuser
{
    partial class LongQuestionForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LongQuestionForm));
            this.questionPanel = new System.Windows.Forms.Panel();
            this.questionTextBox = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.secondButton = new System.Windows.Forms.Button();
            this.firstButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.questionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.buttonTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // questionPanel
            // 
            resources.ApplyResources(this.questionPanel, "questionPanel");
            this.questionPanel.BackColor = System.Drawing.Color.White;
            this.questionPanel.Controls.Add(this.questionTextBox);
            this.questionPanel.Controls.Add(this.pictureBox1);
            this.questionPanel.Name = "questionPanel";
            // 
            // questionTextBox
            // 
            resources.ApplyResources(this.questionTextBox, "questionTextBox");
            this.questionTextBox.Name = "questionTextBox";
            this.questionTextBox.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // buttonTableLayoutPanel
            // 
            resources.ApplyResources(this.buttonTableLayoutPanel, "buttonTableLayoutPanel");
            this.buttonTableLayoutPanel.Controls.Add(this.secondButton, 0, 0);
            this.buttonTableLayoutPanel.Controls.Add(this.firstButton, 0, 0);
            this.buttonTableLayoutPanel.Controls.Add(this.cancelButton, 2, 0);
            this.buttonTableLayoutPanel.Name = "buttonTableLayoutPanel";
            // 
            // secondButton
            // 
            resources.ApplyResources(this.secondButton, "secondButton");
            this.secondButton.Name = "secondButton";
            this.secondButton.UseVisualStyleBackColor = true;
            this.secondButton.Click += new System.EventHandler(this.secondButton_Click);
            // 
            // firstButton
            // 
            resources.ApplyResources(this.firstButton, "firstButton");
            this.firstButton.Name = "firstButton";
            this.firstButton.UseVisualStyleBackColor = true;
            this.firstButton.Click += new System.EventHandler(this.firstButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // LongQuestionForm
            // 
            this.AcceptButton = this.firstButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.buttonTableLayoutPanel);
            this.Controls.Add(this.questionPanel);
            this.Name = "LongQuestionForm";
            this.Controls.SetChildIndex(this.questionPanel, 0);
            this.Controls.SetChildIndex(this.buttonTableLayoutPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.questionPanel.ResumeLayout(false);
            this.questionPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.buttonTableLayoutPanel.ResumeLayout(false);
            this.buttonTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel questionPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button secondButton;
        private System.Windows.Forms.Button firstButton;
        private System.Windows.Forms.TableLayoutPanel buttonTableLayoutPanel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TextBox questionTextBox;
    }
}
