namespace Garravik.RmsConnectionManager.My.ResourcesScriptRepair {
    
    /// <summary>
    ///   The DOORS attribute-repair script's texts as the repair log reads them: the same resources as My.Resources.ResourcesScriptRepair,
    ///   whose static members this name reaches.
    /// </summary>
    public class ResourcesScriptRepair : global::Garravik.RmsConnectionManager.My.Resources.ResourcesScriptRepair {
        
        internal ResourcesScriptRepair() {
        }
    }
}
