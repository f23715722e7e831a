// The main window's IMOLA and ACC settings, in the settings generator's form, with plain defaults: no template
// database for new libraries, no current ACC division.
namespace Cake.DomainReuser.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// The empty database a new library is made from (copied, filled and compressed).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BD_FOR_GENERATING_LIB {
            get {
                return ((string)(this["BD_FOR_GENERATING_LIB"]));
            }
            set {
                this["BD_FOR_GENERATING_LIB"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Acc_CurrentDivision {
            get {
                return ((string)(this["Acc_CurrentDivision"]));
            }
            set {
                this["Acc_CurrentDivision"] = value;
            }
        }
    }
}
