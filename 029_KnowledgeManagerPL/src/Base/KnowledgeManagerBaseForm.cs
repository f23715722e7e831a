using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Properties;

namespace KnowledgeManager.PL.Base
{
    /// <summary>
    /// Base of the knowledge editing dialogs: the data store and engine they edit, the error provider their
    /// designers fill with the localized check messages, the progress and status events the main window
    /// listens to, and the cancel and code (JC) checks the dialogs share.
    /// </summary>
    public class KnowledgeManagerBaseForm : Form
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
        /// The error texts the designer gave each control, kept before they are cleared so the checks can
        /// show them again.
        /// </summary>
        protected Dictionary<Control, string> localizedErrorMessages = new Dictionary<Control, string>();

        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;

        public KnowledgeManagerBaseForm()
        {
            toolTip1 = new ToolTip();
            errorProvider1 = new ErrorProvider();
            errorProvider1.ContainerControl = this;
            KeyPreview = true;
            KeyDown += KnowledgeManagerBaseForm_KeyDown;
        }

        public DataStore DataStore
        {
            get { return dataStore; }
        }

        /// <summary>
        /// Keeps the data store and its engine; false when there is none.
        /// </summary>
        public bool Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
            this.engine = dataStore != null ? dataStore.Engine : null;
            return this.engine != null;
        }

        /// <summary>
        /// As Init(dataStore); with a status bar, the dialog shows its own status and progress at its bottom
        /// (SetStatus, InitializeProgressBar, NextProgressBarValue, FinalizeProgressBar).
        /// </summary>
        public bool Init(DataStore dataStore, bool withStatusBar)
        {
            if (withStatusBar && statusStrip == null)
            {
                statusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
                progressBar = new ToolStripProgressBar { Visible = false };
                statusStrip = new StatusStrip();
                statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, progressBar });
                Controls.Add(statusStrip);
            }
            return Init(dataStore);
        }

        protected void SetStatus(string status)
        {
            if (statusLabel != null)
                statusLabel.Text = status;
        }

        /// <summary>
        /// Shows the bar empty, for the given number of steps, with the wait cursor.
        /// </summary>
        protected void InitializeProgressBar(int maximum)
        {
            if (progressBar == null)
                return;
            progressBar.Maximum = Math.Max(maximum, 0);
            progressBar.Value = 0;
            progressBar.Visible = true;
            Cursor = Cursors.WaitCursor;
        }

        protected void NextProgressBarValue()
        {
            if (progressBar != null && progressBar.Value < progressBar.Maximum)
                progressBar.Value++;
        }

        protected void FinalizeProgressBar()
        {
            if (progressBar == null)
                return;
            progressBar.Value = 0;
            progressBar.Visible = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Escape cancels the dialog.
        /// </summary>
        protected virtual void Cancel()
        {
            DialogResult = DialogResult.Cancel;
        }

        private void KnowledgeManagerBaseForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Cancel();
            }
        }

        /// <summary>
        /// Keeps the error texts the designer gave the controls.
        /// </summary>
        protected void LoadLocalizedErrorMessagesForControlCollection(Control.ControlCollection controls)
        {
            ForEachControl(controls, control =>
            {
                string message = errorProvider1.GetError(control);
                if (!string.IsNullOrEmpty(message))
                    localizedErrorMessages[control] = message;
            });
        }

        protected void ClearErrorMessagesForControlCollection(Control.ControlCollection controls)
        {
            ForEachControl(controls, control => errorProvider1.SetError(control, string.Empty));
        }

        /// <summary>
        /// Acts on each control and, before the next one, on its child controls. Each collection is taken before
        /// acting on it, as the error provider may add its icon controls to it (as Mono's does).
        /// </summary>
        internal static void ForEachControl(Control.ControlCollection controls, Action<Control> action)
        {
            foreach (Control control in controls.Cast<Control>().ToList())
            {
                action(control);
                ForEachControl(control.Controls, action);
            }
        }

        /// <summary>
        /// The code (JC) check: with codes in use, the code must be above zero (KMCODE_ZERO_ERROR) and no
        /// other element of the same kind may hold it (the control's own designer message). Shows or clears the error on the control and tells whether it passed.
        /// </summary>
        protected bool ValidateControlJC(bool useCode, NumericUpDown codeControl, ErrorProvider errorProvider, CAKEElement element)
        {
            string error = string.Empty;
            if (useCode && engine != null)
            {
                int code = (int)codeControl.Value;
                if (code <= 0)
                    error = Resources.KMCODE_ZERO_ERROR;
                else if (IsCodeInUse(code, element) && !localizedErrorMessages.TryGetValue(codeControl, out error))
                    error = Resources.KMCODE_ZERO_ERROR;
            }
            errorProvider.SetError(codeControl, error);
            return error.Length == 0;
        }

        private bool IsCodeInUse(int code, CAKEElement element)
        {
            if (element is SemanticItem)
                return engine.Semantics.Values.Any(s => s.JC == code && !ReferenceEquals(s, element));
            return engine.Term_Tags.Values.Any(t => t.JC == code && !ReferenceEquals(t, element));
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
