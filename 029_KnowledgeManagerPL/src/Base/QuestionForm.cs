/*
 * Modal three-button question dialog. Init runs the base form's Init, then sets the question text,
 * the first two button captions and the title. Each button click sets the form's DialogResult to
 * Yes, No or Cancel, which the caller of ShowDialog reads.
 */
using Cake.DomainReuser.BLL;
using Cake.Utilities;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace KnowledgeManager.PL.Base
{
    public class QuestionForm : KnowledgeManagerBaseForm
    {
        public QuestionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Texts and title are applied only when the base Init returns true, and that result is
        /// returned unchanged. On false the designer captions stay in place.
        /// </summary>
        public bool Init(DataStore dataStore, string questionText, string firstBottonText, string secondBottonText)
        {
            bool ret = Init(dataStore);

            if (ret)
            {
                questionLabel.Text = questionText;
                firstButton.Text = firstBottonText;
                secondButton.Text = secondBottonText;
                this.Text = WindowExtension.GetCurrentExeTitle();
            }

            return ret;
        }

        private void firstButton_Click(object sender, EventArgs e)
        {
            Yes();
        }

        private void secondButton_Click(object sender, EventArgs e)
        {
            No();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        private void No()
        {
            this.DialogResult = System.Windows.Forms.DialogResult.No;
        }

        private void Yes()
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
        }

        private void Cancel()
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #region Form Controls

        /// <summary>
        /// Disposes the designer components container when disposing, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton maps Enter to the first button and CancelButton maps Escape to the cancel
        /// button. Positions, captions and sizes otherwise come from the form's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuestionForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.questionPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.questionLabel = new System.Windows.Forms.Label();
            this.buttonTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.secondButton = new System.Windows.Forms.Button();
            this.firstButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.questionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.buttonTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.questionPanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonTableLayoutPanel, 0, 1);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(400, 118);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // questionPanel
            // 
            resources.ApplyResources(this.questionPanel, "questionPanel");
            this.questionPanel.BackColor = System.Drawing.Color.White;
            this.questionPanel.Controls.Add(this.pictureBox1);
            this.questionPanel.Controls.Add(this.questionLabel);
            this.questionPanel.MinimumSize = new System.Drawing.Size(10, 10);
            this.questionPanel.Name = "questionPanel";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // questionLabel
            // 
            resources.ApplyResources(this.questionLabel, "questionLabel");
            this.questionLabel.BackColor = System.Drawing.Color.Transparent;
            this.questionLabel.Name = "questionLabel";
            // 
            // buttonTableLayoutPanel
            // 
            resources.ApplyResources(this.buttonTableLayoutPanel, "buttonTableLayoutPanel");
            this.buttonTableLayoutPanel.Controls.Add(this.cancelButton, 0, 0);
            this.buttonTableLayoutPanel.Controls.Add(this.secondButton, 0, 0);
            this.buttonTableLayoutPanel.Controls.Add(this.firstButton, 0, 0);
            this.buttonTableLayoutPanel.Name = "buttonTableLayoutPanel";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.MinimumSize = new System.Drawing.Size(75, 23);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(cancelButton_Click);
            // 
            // secondButton
            // 
            resources.ApplyResources(this.secondButton, "secondButton");
            this.secondButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.secondButton.MinimumSize = new System.Drawing.Size(75, 23);
            this.secondButton.Name = "secondButton";
            this.secondButton.UseVisualStyleBackColor = true;
            this.secondButton.Click += new System.EventHandler(secondButton_Click);
            // 
            // firstButton
            // 
            resources.ApplyResources(this.firstButton, "firstButton");
            this.firstButton.MinimumSize = new System.Drawing.Size(75, 23);
            this.firstButton.Name = "firstButton";
            this.firstButton.UseVisualStyleBackColor = true;
            this.firstButton.Click += new System.EventHandler(firstButton_Click);
            // 
            // QuestionForm
            // 
            this.AcceptButton = this.firstButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "QuestionForm";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.questionPanel.ResumeLayout(false);
            this.questionPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.buttonTableLayoutPanel.ResumeLayout(false);
            this.buttonTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel questionPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label questionLabel;
        private System.Windows.Forms.Button secondButton;
        private System.Windows.Forms.Button firstButton;
        private System.Windows.Forms.TableLayoutPanel buttonTableLayoutPanel;
        private System.Windows.Forms.Button cancelButton;
        private IContainer components;
        #endregion
    }
}
