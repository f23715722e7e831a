namespace Quarinor.Face.Authoring
{
    public partial class AuthoringBlock
    {
        /// <summary>
        /// A block of a web client's module: its code in the quality database and the module's code in its
        /// source. The client's rights decide what the block allows: running the quality assistant lets it author
        /// and calculate quality, viewing quality lets it report.
        /// </summary>
        public AuthoringBlock(AuthoringProject project, string code, string codeInSource, string name, string location, string description, string url,
            bool canExecuteQualityGui, bool canViewQuality, bool canPerformWsAssessment, bool canSeeEvolution, bool hasQA)
            : this(project, code, name, location, description, url, canExecuteQualityGui, canExecuteQualityGui, canExecuteQualityGui,
                canExecuteQualityGui || canPerformWsAssessment, canPerformWsAssessment, canViewQuality, canExecuteQualityGui, hasQA)
        {
            CodeInSource = codeInSource;
            CanSeeEvolution = canSeeEvolution;
        }

        /// <summary>
        /// The module's code in its source (the repository), when the block stands for one.
        /// </summary>
        public string CodeInSource { get; }

        public bool CanSeeEvolution { get; }
    }
}
