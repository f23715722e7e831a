using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// The choice, when a term merged into the thesaurus has several parents, of the parent that becomes the new
    /// canonical synonym: the parents' terms in alphabetical order; Accept takes the one selected (and is enabled only
    /// while one is), Cancel none.
    /// </summary>
    public class SelectParentThesaurusTerm : KnowledgeManagerBaseForm
    {
        private readonly ListBox parentsListBox;
        private readonly Button acceptButton;

        /// <summary>
        /// The parent chosen; null until the choice is accepted.
        /// </summary>
        public KE SelectedKE { get; private set; }

        public SelectParentThesaurusTerm()
        {
            Text = Program.AssemblyTitle;
            ClientSize = new Size(320, 260);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            parentsListBox = new ListBox { Name = "parentsListBox", Location = new Point(8, 8), Size = new Size(304, 210), DisplayMember = "Name" };
            acceptButton = new Button { Name = "acceptButton", Text = "Accept", Location = new Point(150, 226), Size = new Size(78, 26), Enabled = false };
            var cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Location = new Point(234, 226), Size = new Size(78, 26), DialogResult = DialogResult.Cancel };
            parentsListBox.SelectedIndexChanged += (sender, e) => acceptButton.Enabled = parentsListBox.SelectedItem != null;
            parentsListBox.DoubleClick += (sender, e) => acceptButton.PerformClick();
            acceptButton.Click += AcceptButton_Click;
            Controls.AddRange(new Control[] { parentsListBox, acceptButton, cancelButton });
            AcceptButton = acceptButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// Lists the parents to choose from; false when there is no engine.
        /// </summary>
        public bool Init(DataStore dataStore, HashSet<KE> ascendants)
        {
            bool isOk = base.Init(dataStore);
            parentsListBox.Items.Clear();
            foreach (KE ke in (ascendants ?? new HashSet<KE>()).Where(ke => ke.Term != null)
                .OrderBy(ke => ke.Term.NormalizedNameFormat, StringComparer.CurrentCultureIgnoreCase))
            {
                parentsListBox.Items.Add(new ParentItem(ke));
            }
            return isOk;
        }

        private void AcceptButton_Click(object sender, EventArgs e)
        {
            SelectedKE = (parentsListBox.SelectedItem as ParentItem)?.KE;
            if (SelectedKE != null)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private class ParentItem
        {
            public ParentItem(KE ke)
            {
                KE = ke;
            }

            public KE KE { get; }

            public string Name
            {
                get { return KE.Term.NormalizedNameFormat; }
            }
        }
    }
}
