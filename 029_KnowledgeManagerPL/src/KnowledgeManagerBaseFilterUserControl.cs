using System.ComponentModel;
using System.Windows.Forms;
using KnowledgeManager.PL.Base;

namespace KnowledgeManager.PL
{
    /// <summary>
    /// Base of the filters that pick one element: a title, a read-only box with the chosen element, a button
    /// that selects it and one that clears it. The subclasses say how the element is picked and when it is valid.
    /// </summary>
    public class KnowledgeManagerBaseFilterUserControl : KnowledgeManagerBaseUserControl
    {
        protected Label titleLabel;
        protected TextBox elementTextBox;
        protected Button selectButton;
        protected Button cancelButton;

        public KnowledgeManagerBaseFilterUserControl()
        {
            titleLabel = new Label { AutoSize = true, Dock = DockStyle.Left };
            elementTextBox = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
            selectButton = new Button { Width = 24, Dock = DockStyle.Right };
            cancelButton = new Button { Width = 24, Dock = DockStyle.Right };
            selectButton.Click += (sender, e) => SelectElement(true);
            cancelButton.Click += (sender, e) => SelectElement(false);
            Controls.Add(elementTextBox);
            Controls.Add(selectButton);
            Controls.Add(cancelButton);
            Controls.Add(titleLabel);
        }

        public string LabelText
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        /// <summary>
        /// Where the box with the chosen element starts: the title takes the width before it.
        /// </summary>
        public int ElementTextBoxLocationX
        {
            get { return titleLabel.Width; }
            set
            {
                titleLabel.AutoSize = false;
                titleLabel.Width = value;
            }
        }

        /// <summary>
        /// Whether leaving the filter checks that an element is chosen.
        /// </summary>
        public bool ValidateElement { get; set; }

        protected virtual bool IsSelectedElementValid()
        {
            return true;
        }

        protected virtual void SelectElement(bool select)
        {
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (ValidateElement && !IsSelectedElementValid())
            {
                errorProvider1.SetError(elementTextBox, LabelText);
            }
            else
            {
                errorProvider1.SetError(elementTextBox, string.Empty);
            }
        }
    }
}
