using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Domain.Terminology
{
    /// <summary>
    /// Where a term is used (the terminology's view-in-artifacts): the engine's live artifacts loaded with a knowledge
    /// element of the term, by name.
    /// </summary>
    public class ArtifactsOfTerm : Form
    {
        private readonly ListBox artifactsListBox;

        public ArtifactsOfTerm()
        {
            Width = 500;
            Height = 500;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            ShowInTaskbar = false;
            artifactsListBox = new ListBox { Name = "artifactsListBox", Dock = DockStyle.Fill, DisplayMember = "Name" };
            Controls.Add(artifactsListBox);
        }

        public void Init(DataStore dataStore, Term term)
        {
            Text = term != null ? term.Name : Program.AssemblyTitle;
            artifactsListBox.Items.Clear();
            if (term == null)
            {
                return;
            }
            artifactsListBox.Items.AddRange(dataStore.Engine.Artifacts.Values
                .Where(artifact => artifact.State != CAKEElementState.Deleted && artifact.KEs != null && artifact.KEs.Any(ke => ke.Term == term))
                .OrderBy(artifact => artifact.Name, StringComparer.CurrentCultureIgnoreCase).Cast<object>().ToArray());
        }
    }
}
