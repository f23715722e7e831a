using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.DomainReuser.Subdomains.Thesaurus.Export;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The thesaurus export dialog: the chosen report written to the file named in the save dialog and read back.
    /// </summary>
    public class ExportTests
    {
        [Fact]
        public void TheExportDialogWritesTheChosenReportToTheFileNamedInTheSaveDialog()
        {
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
            dataStore.Vocabulary.ThesaurusRepository.RSHP_Add(engine.AddSemanticItem("Narrower", null), null, 0, engine.AddTerm("vehicle", engine.NounType), engine.AddTerm("car", engine.NounType), false, "1", "1");
            string file = Path.Combine(Path.GetTempPath(), "export-dialog-test.txt");
            File.Delete(file);
            using (ExportForm form = new ExportForm())
            {
                Assert.True(form.Init(dataStore));
                form.Show();
                ToolStripItem status = form.Controls.OfType<StatusStrip>().Single().Items[0];
                Assert.Equal(Resources.Status_Ready, status.Text);
                ((RadioButton)form.Controls.Find("alphabeticalRadioButton", true)[0]).Checked = true;
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) => { if (!Answer("Save", file)) Answer("No", null); };
                timer.Start();
                ((Button)form.Controls.Find("okButton", true)[0]).PerformClick();
                timer.Stop();
                Assert.Equal(new[] { "car", "  BT: vehicle", "vehicle", "  NT: car" }, File.ReadAllLines(file));
                Assert.Equal(Resources.Status_Ready, status.Text);
            }
        }

        /// <summary>
        /// Clicks the button of this text in an open dialog (Mono's save dialog or message box), first typing the file
        /// name into its name box.
        /// </summary>
        private static bool Answer(string button, string fileName)
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
            {
                List<Control> controls = Descendants(dialog).ToList();
                Button target = controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
                if (target != null && dialog.Visible)
                {
                    if (fileName != null)
                        controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                    target.PerformClick();
                    return true;
                }
            }
            return false;
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }
    }
}
