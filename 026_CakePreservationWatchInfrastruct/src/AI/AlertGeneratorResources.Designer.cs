namespace Cake.PreservationWatch.Infrastructure.AI
{
    /// <summary>
    ///   Sınıf System.Resources.Tools içindeki StronglyTypedResourceBuilder
    ///   ResGen veya Visual Studio tarafından otomatik olarak oluşturulan, kesin olarak belirlenmiş bir kaynak sınıfı.
    /// </summary>
    // Bu sınıf, bu araç sayesinde ResGen
    // veya Visual Studio gibi bir araçla ResX'den
    // sınıf oluşturulduğu için otomatik olarak oluşturulmuştur.
    // Üye eklemek veya kaldırmak için bir ResX dosyasını düzenleyin ve ardından ResGen
    // tekrar çalıştırın. Veya bir VS projesi oluşturun!
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AlertGeneratorResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AlertGeneratorResources() {
        }
        
        /// <summary>
        ///   Bu sınıf tarafından kullanılan,
        ///   önbelleğe alınmış ResourceManager örneğini döndürür.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cake.PreservationWatch.Infrastructure.AI.AlertGeneratorResources", typeof(AlertGeneratorResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Geçerli iş parçacığının CurrentUICulture özelliğini, 
        ///   bu güçlü şekilde belirlenmiş kaynak sınıfını kullanan tüm kaynak aramalarını geçersiz kılarak geçersiz kılar.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AlertGeneratorNotInitializedErrorMessage {
            get {
                return ResourceManager.GetString("AlertGeneratorNotInitializedErrorMessage", resourceCulture);
            }
        }
        
        internal static string DeterministicAlertName {
            get {
                return ResourceManager.GetString("DeterministicAlertName", resourceCulture);
            }
        }
        
        internal static string DeterministicJustification {
            get {
                return ResourceManager.GetString("DeterministicJustification", resourceCulture);
            }
        }
        
        internal static string ErrorGeneratingCandidates {
            get {
                return ResourceManager.GetString("ErrorGeneratingCandidates", resourceCulture);
            }
        }
        
        internal static string FailedToConnectToLLMServiceErrorMessage {
            get {
                return ResourceManager.GetString("FailedToConnectToLLMServiceErrorMessage", resourceCulture);
            }
        }
        
        internal static string FailedToConnectToLLMServiceWithModelErrorMessage {
            get {
                return ResourceManager.GetString("FailedToConnectToLLMServiceWithModelErrorMessage", resourceCulture);
            }
        }
        
        internal static string FailedToInitializeLLMController {
            get {
                return ResourceManager.GetString("FailedToInitializeLLMController", resourceCulture);
            }
        }
        
        internal static string FailedToInitializePatternsTreeErrorMessage {
            get {
                return ResourceManager.GetString("FailedToInitializePatternsTreeErrorMessage", resourceCulture);
            }
        }
        
        internal static string InitializingAlertAnalysisOrchestratorMessage {
            get {
                return ResourceManager.GetString("InitializingAlertAnalysisOrchestratorMessage", resourceCulture);
            }
        }
        
        internal static string LLMControllerInitializedButFailedToFindConfiguration {
            get {
                return ResourceManager.GetString("LLMControllerInitializedButFailedToFindConfiguration", resourceCulture);
            }
        }
        
        internal static string LLMControllerIsNotInitializedErrorMessage {
            get {
                return ResourceManager.GetString("LLMControllerIsNotInitializedErrorMessage", resourceCulture);
            }
        }
        
        internal static string NoSKFunctionFoundErrorMessage {
            get {
                return ResourceManager.GetString("NoSKFunctionFoundErrorMessage", resourceCulture);
            }
        }
        
        internal static string PatternGroupNotFoundErrorMessage {
            get {
                return ResourceManager.GetString("PatternGroupNotFoundErrorMessage", resourceCulture);
            }
        }
        
        internal static string SuccessfullyConnectedToLLMServiceMessage {
            get {
                return ResourceManager.GetString("SuccessfullyConnectedToLLMServiceMessage", resourceCulture);
            }
        }
    }
}
