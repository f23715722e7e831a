using System.Collections.Generic;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;

namespace KnowledgeManager.PL.Base
{
    /// <summary>
    /// Base of the knowledge lists the main window shows: the data store and engine, the error provider,
    /// the progress and status events, and the filter panel that can be hidden to give its room to the
    /// main control.
    /// </summary>
    public class KnowledgeManagerBaseUserControl : UserControl
    {
        public delegate void InitProgressEventHandler(int maximum);
        public delegate void NextProgressBarValueEventHandler();
        public delegate void FinalizeProgressBarValueEventHandler();
        public delegate void SetStatusEventHandler(string status);

        public event InitProgressEventHandler InitProgressNeeded;
        public event NextProgressBarValueEventHandler NextProgressBarValueNeeded;
        public event FinalizeProgressBarValueEventHandler FinalizeProgressBarValueNeeded;
        public event SetStatusEventHandler SetStatusNeeded;

        protected ErrorProvider errorProvider1;

        /// <summary>
        /// The tool tips the designer files of the derived forms and controls give their controls.
        /// </summary>
        protected ToolTip toolTip1;
        protected DataStore dataStore;
        protected SessionEngine engine;

        /// <summary>
        /// The data store's indexer and the configuration it indexes with; null when the data store has no indexer.
        /// </summary>
        protected Cake.Indexer.Indexer indexer;
        protected Cake.Indexer.IndexerConfiguration indexerConfiguration;
        protected Dictionary<Control, string> localizedErrorMessages = new Dictionary<Control, string>();

        /// <summary>
        /// The filter panel, whether it may be hidden, the control that takes its room and that control's
        /// anchor while the filter shows.
        /// </summary>
        protected bool CanHideFilter;
        protected Control FilterControl;
        protected Control MainControl;
        protected AnchorStyles originalExpandibleAnchor;
        private int filterHeight;

        public KnowledgeManagerBaseUserControl()
        {
            toolTip1 = new ToolTip();
            errorProvider1 = new ErrorProvider();
            errorProvider1.ContainerControl = this;
        }

        public bool FilterShown
        {
            get { return FilterControl == null || FilterControl.Visible; }
        }

        public bool Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
            this.engine = dataStore != null ? dataStore.Engine : null;
            this.indexer = dataStore != null ? dataStore.Indexer : null;
            this.indexerConfiguration = this.indexer != null ? this.indexer.IndexerConfiguration : dataStore?.IndexerConfiguration;
            return this.engine != null;
        }

        /// <summary>
        /// Hides the filter panel and stretches the main control over its room, or gives the room back.
        /// </summary>
        public void ExpandOrCollapseFilter()
        {
            if (!CanHideFilter || FilterControl == null || MainControl == null)
                return;

            if (FilterControl.Visible)
            {
                filterHeight = MainControl.Top - FilterControl.Top;
                FilterControl.Visible = false;
                MainControl.Top -= filterHeight;
                MainControl.Height += filterHeight;
            }
            else
            {
                FilterControl.Visible = true;
                MainControl.Top += filterHeight;
                MainControl.Height -= filterHeight;
                MainControl.Anchor = originalExpandibleAnchor;
            }
        }

        protected void LoadLocalizedErrorMessagesForControlCollection(Control.ControlCollection controls)
        {
            KnowledgeManagerBaseForm.ForEachControl(controls, control =>
            {
                string message = errorProvider1.GetError(control);
                if (!string.IsNullOrEmpty(message))
                    localizedErrorMessages[control] = message;
            });
        }

        protected void ClearErrorMessagesForControlCollection(Control.ControlCollection controls)
        {
            KnowledgeManagerBaseForm.ForEachControl(controls, control => errorProvider1.SetError(control, string.Empty));
        }

        /// <summary>
        /// A read-only list offers none of its menu's actions (add, delete, ...); otherwise all of them.
        /// </summary>
        public static void ShowActionButtonsForContentMenuStrip(ContextMenuStrip menu, bool isReadOnly)
        {
            foreach (ToolStripItem item in menu.Items)
                item.Available = !isReadOnly;
        }

        /// <summary>
        /// The progress and status of the dialog's work, passed on to whoever shows them (the main window).
        /// </summary>
        protected void InitProgressNeeded_Internal(int maximum)
        {
            InitProgressNeeded?.Invoke(maximum);
        }

        protected void NextProgressBarValueNeeded_Internal()
        {
            NextProgressBarValueNeeded?.Invoke();
        }

        protected void FinalizeProgressBarValueNeeded_Internal()
        {
            FinalizeProgressBarValueNeeded?.Invoke();
        }

        protected void SetStatusNeeded_Internal(string status)
        {
            SetStatusNeeded?.Invoke(status);
        }
    }
}
