using System.Windows.Controls;
using Cake.DomainReuser.BLL;

namespace KnowledgeManager.PL.Base
{
    /// <summary>
    /// Base of the WPF knowledge lists the main window hosts: the data store and engine, and the progress,
    /// status and splash requests the list passes up to the main window (the *_Internal methods raise them).
    /// </summary>
    public class KnowledgeManagerBaseUserControlWPF : UserControl
    {
        public delegate void InitProgressEventHandler(int maximum);
        public delegate void NextProgressBarValueEventHandler();
        public delegate void FinalizeProgressBarValueEventHandler();
        public delegate void SetStatusEventHandler(string status);
        public delegate void SplashNeededEventHandler(bool show);

        public event InitProgressEventHandler InitProgressNeeded;
        public event NextProgressBarValueEventHandler NextProgressBarValueNeeded;
        public event FinalizeProgressBarValueEventHandler FinalizeProgressBarValueNeeded;
        public event SetStatusEventHandler SetStatusNeeded;
        public event SplashNeededEventHandler SplashNeeded;

        protected DataStore dataStore;
        protected SessionEngine engine;

        public bool Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
            this.engine = dataStore != null ? dataStore.Engine : null;
            return this.engine != null;
        }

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

        protected void SplashNeeded_Internal(bool show)
        {
            SplashNeeded?.Invoke(show);
        }
    }
}
