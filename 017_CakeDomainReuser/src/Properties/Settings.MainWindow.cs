// The main window's settings, in the settings generator's form, with plain defaults.
namespace Cake.DomainReuser.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>Whether the SCM view opens on the clusters.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SCM_ClustersIsMainView {
            get {
                return ((bool)(this["SCM_ClustersIsMainView"]));
            }
            set {
                this["SCM_ClustersIsMainView"] = value;
            }
        }
    }
}
