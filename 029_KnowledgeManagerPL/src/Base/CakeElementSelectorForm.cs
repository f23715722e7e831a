/*
 * A base form for selector screens that keeps a label and a data grid anchored to the bottom of
 * their group box. LoadDefaultDataGridViewHeightAndNumEntitiesLabelPosition must run first to
 * record the bottom gaps. ResizeDataGridViewAndRelocateNumEntitiesLabelPosition then reapplies
 * those gaps whenever the group box height changes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace KnowledgeManager.PL.Base
{
    public class CakeElementSelectorForm : KnowledgeManagerBaseForm
    {
        protected bool showDeletions;
        /// <summary>
        /// Distance from the group box's bottom edge up to the label's top. Example: a box height
        /// of 300 with the label at Y 270 stores 30.
        /// </summary>
        private int numLabelLocationTopLeftY;
        /// <summary>
        /// Gap between the grid's bottom edge and the group box's bottom edge. Example: a box
        /// height of 300 with the grid at Y 20 and height 240 stores 40.
        /// </summary>
        private int dataGridViewLocationBottomLeftCornerY;
        private System.ComponentModel.IContainer components;

        public CakeElementSelectorForm()
        {
            //
            // CakeElementSelectorForm
            //
            InitializeComponent();

            showDeletions = false;
        }

        protected void LoadDefaultDataGridViewHeightAndNumEntitiesLabelPosition(GroupBox groupBox, DataGridView dataGridView, Label label)
        {
            if (groupBox != null &&
                dataGridView != null &&
                label != null)
            {
                // Both gaps are measured from the bottom, so resizing can keep them constant. If
                // any argument is null, the old values stay.
                numLabelLocationTopLeftY = groupBox.Height - label.Location.Y;
                dataGridViewLocationBottomLeftCornerY = groupBox.Height - (dataGridView.Location.Y + dataGridView.Height);
            }
        }

        protected void ResizeDataGridViewAndRelocateNumEntitiesLabelPosition(GroupBox groupBox, DataGridView dataGridView, Label label)
        {
            if (groupBox != null &&
                dataGridView != null &&
                label != null)
            {
                // With the example gaps and a new box height of 400, the label moves to Y 370 and
                // the grid grows to 400 - 20 - 40 = 340.
                label.Location = new Point(label.Location.X, groupBox.Height - numLabelLocationTopLeftY);

                dataGridView.Height = groupBox.Height - dataGridView.Location.Y - dataGridViewLocationBottomLeftCornerY;
            }
        }

        #region Clean up

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Initialize Component

        // Required method for Designer support – do not modify
        // the contents of this method with the code editor.

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Text = @"CakeElementSelectorForm";
        }

        #endregion
    }
}
