using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Terms
{
    /// <summary>
    /// The term details' merge tab (WinForms): a term dragged from the vocabulary (its code) and dropped here is
    /// merged into the selected term by whoever answers MergeTerm_FromDragVocabulary.
    /// </summary>
    public class MergeTermsFromVocabulary : KnowledgeManagerBaseUserControl, IThesaurusTermControl
    {
        public delegate bool MergeTerm_FromDragVocabularyEventHandler(Term draggedTerm, Term selectedTerm, out bool cancel);

        public event MergeTerm_FromDragVocabularyEventHandler MergeTerm_FromDragVocabulary;

        private readonly Label dropLabel = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        private KE selectedKE;

        public MergeTermsFromVocabulary()
        {
            AllowDrop = true;
            dropLabel.AllowDrop = true;
            dropLabel.DragEnter += MergeTermsFromVocabulary_DragEnter;
            dropLabel.DragDrop += MergeTermsFromVocabulary_DragDrop;
            DragEnter += MergeTermsFromVocabulary_DragEnter;
            DragDrop += MergeTermsFromVocabulary_DragDrop;
            Controls.Add(dropLabel);
        }

        public bool Init(DataStore dataStore, KE selectedKE)
        {
            bool result = base.Init(dataStore);
            ChangeTerm(selectedKE);
            return result;
        }

        public void ChangeTerm(KE theKE)
        {
            selectedKE = theKE;
            dropLabel.Text = theKE != null && theKE.Term != null ? theKE.Term.NormalizedNameFormat : string.Empty;
        }

        public void ClearContents()
        {
            ChangeTerm(null);
        }

        public void CheckModificationsInSelectedTerm()
        {
        }

        private void MergeTermsFromVocabulary_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = selectedKE != null && e.Data.GetDataPresent(typeof(Int32)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void MergeTermsFromVocabulary_DragDrop(object sender, DragEventArgs e)
        {
            if (selectedKE == null || !e.Data.GetDataPresent(typeof(Int32)) || MergeTerm_FromDragVocabulary == null)
            {
                return;
            }
            Term draggedTerm = dataStore.Engine.TermFromCode((Int32)e.Data.GetData(typeof(Int32)));
            bool cancel;
            if (draggedTerm != null && MergeTerm_FromDragVocabulary(draggedTerm, selectedKE.Term, out cancel) && !cancel)
            {
                ChangeTerm(selectedKE);
            }
        }
    }
}
