using Cake.Engine;

namespace Cake.DomainReuser.SpellcheckerManager.PL.WhitelistManager
{
    /// <summary>
    /// The words the spell checker accepts in the engine's working language.
    /// </summary>
    public class WhitelistManagerUserControl : WordListManagerUserControl
    {
        private CAKEEngine engine;

        public WhitelistManagerUserControl()
            : base(Cake.DomainReuser.Properties.RibbonMenuResources.WhitelistDictionaryManager)
        {
        }

        protected override string FileName
        {
            get { return string.Format("whitelist_{0}.txt", engine != null && engine.WorkingLanguage != null ? engine.WorkingLanguage.JC : 0); }
        }

        public void Init(CAKEEngine engine)
        {
            this.engine = engine;
            LoadInternal();
        }
    }
}
