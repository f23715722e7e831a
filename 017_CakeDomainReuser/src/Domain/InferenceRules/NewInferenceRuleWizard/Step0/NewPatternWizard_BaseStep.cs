namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Step0
{
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Shell;


    /// <summary>
    /// Base of the WPF new-pattern wizard's steps: a dialog left with Next (true), Back (false, BackRequested set) or
    /// Cancel (false); the steps' controls report their progress (taskbar progress and wait cursor) and status through it.
    /// </summary>
    public class NewPatternWizard_BaseStep : Window
    {
        private int progressMaximum;

        private int progressValue;

        public NewPatternWizard_BaseStep()
        {
            this.TaskbarItemInfo = new TaskbarItemInfo();
        }

        /// <summary>
        /// The user asked for the previous step.
        /// </summary>
        public bool BackRequested { get; private set; }

        /// <summary>
        /// The last status a control of the step reported.
        /// </summary>
        public string Status { get; private set; }

        /// <summary>
        /// Asks whether pending changes may be discarded (only when asked for and there are some); Yes otherwise.
        /// </summary>
        protected MessageBoxResult ClosingWindow(bool askIfWantToCancel, bool pendingChanges)
        {
            MessageBoxResult result = MessageBoxResult.Yes;
            if (askIfWantToCancel && pendingChanges)
            {
                result = MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.DiscartChanges, Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
            }

            return result;
        }

        /// <summary>
        /// Leaves the step without going on, once the user agrees to drop pending changes. A window not shown as a
        /// dialog (forceCloseIfNonModalWindow) is closed rather than given a dialog result.
        /// </summary>
        protected void Cancel(bool askIfWantToCancel, bool forceCloseIfNonModalWindow, bool pendingChanges)
        {
            if (this.ClosingWindow(askIfWantToCancel, pendingChanges) == MessageBoxResult.Yes)
            {
                this.BackRequested = false;
                if (forceCloseIfNonModalWindow)
                {
                    this.Close();
                }
                else
                {
                    this.DialogResult = false;
                }
            }
        }

        protected void Back()
        {
            this.BackRequested = true;
            this.DialogResult = false;
        }

        protected void Next()
        {
            this.BackRequested = false;
            this.DialogResult = true;
        }

        protected void InitProgressNeeded_Internal(int maximum)
        {
            this.progressMaximum = maximum;
            this.progressValue = 0;
            this.Cursor = Cursors.Wait;
            this.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.Normal;
            this.TaskbarItemInfo.ProgressValue = 0;
        }

        protected void NextProgressBarValueNeeded_Internal()
        {
            if (this.progressValue < this.progressMaximum)
            {
                this.progressValue++;
            }

            this.TaskbarItemInfo.ProgressValue = this.progressMaximum > 0 ? (double)this.progressValue / this.progressMaximum : 0;
        }

        protected void FinalizeProgressBarValueNeeded_Internal()
        {
            this.progressValue = this.progressMaximum;
            this.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.None;
            this.Cursor = null;
        }

        protected void SetStatusNeeded_Internal(string status)
        {
            this.Status = status;
        }
    }
}
