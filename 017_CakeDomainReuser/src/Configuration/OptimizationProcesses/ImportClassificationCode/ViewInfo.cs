// 017's help viewer base (its subclass is the classification-code import): a screen that shows its title and its help
// document (an .rtf file under the program's folder) above the subclass's own controls, and the Save and Cancel buttons
// the subclass's designer lays out.
using System;
using System.IO;
using System.Windows.Forms;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.DocViewer
{
    public class ViewInfo : KnowledgeManagerBaseUserControl
    {
        protected Button saveButton;
        protected Button cancelButton;
        private readonly Label titleLabel;
        private readonly RichTextBox infoRichTextBox;

        public ViewInfo()
        {
            saveButton = new Button { Name = "saveButton" };
            cancelButton = new Button { Name = "cancelButton" };
            titleLabel = new Label { Name = "titleLabel", Dock = DockStyle.Top, Height = 24 };
            infoRichTextBox = new RichTextBox { Name = "infoRichTextBox", Dock = DockStyle.Top, Height = 120, ReadOnly = true };
            Controls.Add(infoRichTextBox);
            Controls.Add(titleLabel);
            Controls.Add(saveButton);
            Controls.Add(cancelButton);
        }

        /// <summary>
        /// Shows the title and the help document: relativePath/rtfBaseFileName.rtf under the program's folder, or, when
        /// relativePathAsBaseFileName, the file named as the path's last folder. A missing document leaves the text empty.
        /// </summary>
        public bool Init(string title, string relativePath, string rtfBaseFileName, bool relativePathAsBaseFileName)
        {
            titleLabel.Text = title;
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePath ?? string.Empty);
            string baseFileName = relativePathAsBaseFileName ? Path.GetFileName(folder.TrimEnd('/', '\\')) : rtfBaseFileName;
            string file = Path.Combine(folder, Path.ChangeExtension(baseFileName ?? string.Empty, ".rtf"));
            if (File.Exists(file))
            {
                infoRichTextBox.LoadFile(file);
            }
            return true;
        }
    }
}
