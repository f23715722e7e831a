using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Garravik.RmsConnectionManager
{
    public partial class ExpandOrOpenSelectedProject : Form
    {
        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpandOrOpenSelectedProject));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            buttonPanel = new System.Windows.Forms.Panel();
            openButton = new System.Windows.Forms.Button();
            myCancelButton = new System.Windows.Forms.Button();
            expandButton = new System.Windows.Forms.Button();
            questionPanel = new System.Windows.Forms.Panel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            expandOrOpenSelectedProjectQuestionLabel = new System.Windows.Forms.Label();
            tableLayoutPanel1.SuspendLayout();
            buttonPanel.SuspendLayout();
            questionPanel.SuspendLayout();
            (((System.ComponentModel.ISupportInitialize)pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(buttonPanel, 0, 0);
            tableLayoutPanel1.Controls.Add(questionPanel, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // buttonPanel
            // 
            resources.ApplyResources(buttonPanel, "buttonPanel");
            buttonPanel.Controls.Add(openButton);
            buttonPanel.Controls.Add(myCancelButton);
            buttonPanel.Controls.Add(expandButton);
            buttonPanel.Name = "buttonPanel";
            // 
            // openButton
            // 
            resources.ApplyResources(openButton, "openButton");
            openButton.DialogResult = DialogResult.Yes;
            openButton.Name = "openButton";
            openButton.UseVisualStyleBackColor = true;
            // 
            // myCancelButton
            // 
            resources.ApplyResources(myCancelButton, "myCancelButton");
            myCancelButton.DialogResult = DialogResult.Cancel;
            myCancelButton.Name = "myCancelButton";
            myCancelButton.UseVisualStyleBackColor = true;
            // 
            // expandButton
            // 
            resources.ApplyResources(expandButton, "expandButton");
            expandButton.DialogResult = DialogResult.No;
            expandButton.Name = "expandButton";
            expandButton.UseVisualStyleBackColor = true;
            // 
            // questionPanel
            // 
            resources.ApplyResources(questionPanel, "questionPanel");
            questionPanel.BackColor = Color.White;
            questionPanel.Controls.Add(pictureBox1);
            questionPanel.Controls.Add(expandOrOpenSelectedProjectQuestionLabel);
            questionPanel.Name = "questionPanel";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // expandOrOpenSelectedProjectQuestionLabel
            // 
            resources.ApplyResources(expandOrOpenSelectedProjectQuestionLabel, "expandOrOpenSelectedProjectQuestionLabel");
            expandOrOpenSelectedProjectQuestionLabel.BackColor = Color.Transparent;
            expandOrOpenSelectedProjectQuestionLabel.Name = "expandOrOpenSelectedProjectQuestionLabel";
            // 
            // ExpandOrOpenSelectedProject
            // 
            AcceptButton = expandButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "ExpandOrOpenSelectedProject";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            buttonPanel.ResumeLayout(false);
            questionPanel.ResumeLayout(false);
            questionPanel.PerformLayout();
            (((System.ComponentModel.ISupportInitialize)pictureBox1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private TableLayoutPanel tableLayoutPanel1
        {
            get
            {
                return _tableLayoutPanel1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tableLayoutPanel1 = value;
            }
        }

        private TableLayoutPanel _tableLayoutPanel1;
        private Panel _questionPanel;
        private Panel questionPanel
        {
            get
            {
                return _questionPanel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _questionPanel = value;
            }
        }

        private PictureBox pictureBox1
        {
            get
            {
                return _pictureBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pictureBox1 = value;
            }
        }

        private PictureBox _pictureBox1;
        private Label expandOrOpenSelectedProjectQuestionLabel
        {
            get
            {
                return _expandOrOpenSelectedProjectQuestionLabel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _expandOrOpenSelectedProjectQuestionLabel = value;
            }
        }

        private Label _expandOrOpenSelectedProjectQuestionLabel;
        private Panel _buttonPanel;
        private Panel buttonPanel
        {
            get
            {
                return _buttonPanel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _buttonPanel = value;
            }
        }

        private Button myCancelButton
        {
            get
            {
                return _myCancelButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _myCancelButton = value;
            }
        }

        private Button _myCancelButton;
        private Button expandButton
        {
            get
            {
                return _expandButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _expandButton = value;
            }
        }

        private Button _expandButton;
        private Button openButton
        {
            get
            {
                return _openButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _openButton = value;
            }
        }

        private Button _openButton;
    }
}
