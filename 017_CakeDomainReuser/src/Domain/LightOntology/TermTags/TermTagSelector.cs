/*
 * Shows the term-tag control in a modal form that either hands back the tags the user picks or, in
 * view-only mode, only displays them. Every public Init overload leads to the private Init. That
 * method sets up the base form with a data store, stores the selector mode, passes the child
 * control's integrity notice on through needRefreshIntegrity, and then sets up the child control.
 * The stored mode decides whether closing copies the selection out and clears the child's check
 * boxes.
 */
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Thesaurus;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.LightOntology.TermTags
{
    public partial class TermTagSelector : KnowledgeManagerBaseForm
    {
        public EventHandler needRefreshIntegrity;
        #region Variables
        /// <summary>
        /// Null until accept is pressed in SELECT mode; in any other mode it stays null, even after
        /// an OK result.
        /// </summary>
        public HashSet<Term_Tag> SelectedTermTags { get { return selectedTermTags; } }
        private HashSet<Term_Tag> selectedTermTags;
        private EnumThesaurusSelector enumTS;

        /// <summary>
        /// Set by the first cancel click, so a later click does not cancel and Close again.
        /// </summary>
        private bool close = false;
        #endregion

        #region Constructor
        public TermTagSelector()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods (public)
        public bool Init(CAKEEngine engine, EnumThesaurusSelector enumTS, HashSet<Term_Tag> termTags, bool threeState, System.Windows.Media.ImageSource icon)
        {
            ChangeIcon(icon);
            return Init(engine, enumTS, termTags, threeState);
        }

        public bool Init(CAKEEngine engine, EnumThesaurusSelector enumTS, HashSet<Term_Tag> termTags, bool threeState, Icon icon)
        {
            ChangeIcon(icon);
            return Init(engine, enumTS, termTags, threeState);
        }

        public bool Init(CAKEEngine engine, EnumThesaurusSelector enumTS, HashSet<Term_Tag> termTags, bool threeState)
        {
            // Wraps the engine in a new data store stamped with the current time and null for its
            // other inputs, stored in the inherited dataStore field.
            dataStore = new Cake.DomainReuser.BLL.DataStore(engine, null, null, null, DateTime.Now);
            return Init(dataStore, enumTS, termTags, threeState);
        }

        public bool Init(Cake.DomainReuser.BLL.DataStore dataStore, HashSet<Term_Tag> termTags, bool threeState)
        {
            return Init(dataStore, EnumThesaurusSelector.SELECT, termTags, threeState);
        }

        public bool Init(Cake.DomainReuser.BLL.DataStore dataStore)
        {
            // View-only mode: accept is hidden and cancel becomes a close button, with mode NONE
            // and no preset tags, so nothing is copied out or cleared on close.
            acceptButton.Visible = false;
            cancelButton.Text = Cake.DomainReuser.Properties.Resources.CloseButtonText;

            return Init(dataStore, EnumThesaurusSelector.NONE, null, false);
        }

        private bool Init(Cake.DomainReuser.BLL.DataStore dataStore, EnumThesaurusSelector enumTS, HashSet<Term_Tag> termTags, bool threeState)
        {
            bool result = false;

            result = base.Init(dataStore);
            // The child control is set up only when the base form accepts the data store;
            // otherwise the handler is not attached and false is returned.
            if(result)
            {
                this.enumTS = enumTS;
                termTags1.needRefreshIntegrity += needRefreshIntegrityEventHandler;

                result = termTags1.Init(dataStore, enumTS, threeState, termTags);
            }

            return result;
        }
        #endregion

        #region EventHandlers
        private void acceptButton_Click_1(object sender, EventArgs e)
        {
            if (enumTS == EnumThesaurusSelector.SELECT)
            {
                selectedTermTags = termTags1.getSelectedTermTags();
            }

            ClearPropertiesCheckBoxInEngine();
            // OK closes the modal form, and because the result is OK, FormClosing skips
            // CancelButtonForm, which would clear again and overwrite the result with Cancel.
            DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click_1(object sender, EventArgs e)
        {
            if (!close)
            {
                CancelButtonForm();
                close = true;
                // Close raises FormClosing, which sees a result other than OK and calls
                // CancelButtonForm a second time.
                Close();
            }
        }
        #endregion

        #region Methods (private)
        private void CancelButtonForm()
        {
            ClearPropertiesCheckBoxInEngine();
            DialogResult = DialogResult.Cancel;
        }

        private void ChangeIcon(System.Windows.Media.ImageSource icon)
        {
            if (icon != null)
            {
                this.Icon = Cake.Utilities.Utilities.IconConverters.ImageSourceToIcon(icon);
            }
        }

        private void ChangeIcon(Icon icon)
        {
            if (icon != null)
            {
                this.Icon = icon;
            }
        }

        private void ClearPropertiesCheckBoxInEngine()
        {
            // Only SELECT mode clears the child's check boxes; NONE leaves them as they are.
            if (enumTS == EnumThesaurusSelector.SELECT) termTags1.ClearPropertiesCheckboxAllTermTags();
        }
        #endregion

        private void TermTagSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) //para cuando la cruz es pulsada
            {
                CancelButtonForm();
            }
        }
        
        public void needRefreshIntegrityEventHandler(object sender, EventArgs e)
        {
            if (needRefreshIntegrity != null) needRefreshIntegrity(this, EventArgs.Empty);
        }
    }
}
