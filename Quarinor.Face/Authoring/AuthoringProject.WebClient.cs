namespace Quarinor.Face.Authoring
{
    public partial class AuthoringProject
    {
        /// <summary>
        /// A project of a web client, with the client's rights: running the quality assistant lets it add and
        /// edit requirements, assessing through the service lets it calculate and save their quality.
        /// </summary>
        public AuthoringProject(IDatabase database, string location, string name, string code, string login,
            bool canExecuteQualityGui, bool canViewQuality, bool canPerformWsAssessment, bool canSeeEvolution, bool hasQA,
            string applicationName = "")
            : this(database, location, name, code, login, canExecuteQualityGui, canExecuteQualityGui, canExecuteQualityGui,
                canExecuteQualityGui || canPerformWsAssessment, canPerformWsAssessment)
        {
            ApplicationName = applicationName;
        }
    }
}
