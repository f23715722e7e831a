using System;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.Domain.InferenceRules
{
    /// <summary>
    /// What every new-rule wizard controller shares: the data store it works on, and the progress bar and status
    /// text it asks its host (the main window, a screen) to show while it works.
    /// </summary>
    public class NewBaseBoilerPlateWizardController : IDisposable
    {
        public delegate void InitProgressEventHandler(int maximum);
        public delegate void NextProgressBarValueEventHandler();
        public delegate void FinalizeProgressBarValueEventHandler();
        public delegate void SetStatusEventHandler(string status);

        public event InitProgressEventHandler InitProgressNeeded;
        public event NextProgressBarValueEventHandler NextProgressBarValueNeeded;
        public event FinalizeProgressBarValueEventHandler FinalizeProgressBarValueNeeded;
        public event SetStatusEventHandler SetStatusNeeded;

        protected DataStore dataStore;

        public NewBaseBoilerPlateWizardController(DataStore dataStore)
        {
            this.dataStore = dataStore;
        }

        protected void InitProgressNeeded_Internal(int maximum)
        {
            if (InitProgressNeeded != null)
            {
                InitProgressNeeded(maximum);
            }
        }

        protected void NextProgressBarValueNeeded_Internal()
        {
            if (NextProgressBarValueNeeded != null)
            {
                NextProgressBarValueNeeded();
            }
        }

        protected void FinalizeProgressBarValueNeeded_Internal()
        {
            if (FinalizeProgressBarValueNeeded != null)
            {
                FinalizeProgressBarValueNeeded();
            }
        }

        protected void SetStatusNeeded_Internal(string status)
        {
            if (SetStatusNeeded != null)
            {
                SetStatusNeeded(status);
            }
        }

        /// <summary>
        /// Lets the host go: the handlers it wired are dropped.
        /// </summary>
        public virtual void Dispose()
        {
            InitProgressNeeded = null;
            NextProgressBarValueNeeded = null;
            FinalizeProgressBarValueNeeded = null;
            SetStatusNeeded = null;
        }
    }
}
