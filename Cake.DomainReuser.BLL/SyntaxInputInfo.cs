using Cake.Indexer;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A token of the syntax analysis: the indexer's input for one word or phrase (its term, tag and text).
    /// </summary>
    public class SyntaxInputInfo : SyntaxAnalysisComposite
    {
        public SyntaxInputInfo(InputInfo inputInfo)
        {
            InputInfo = inputInfo;
            theToken = this;
        }

        public InputInfo InputInfo { get; private set; }

        /// <summary>
        /// The text as it stood in the input; null without input.
        /// </summary>
        public string GetText()
        {
            return InputInfo != null ? InputInfo.OriginalInputText : null;
        }

        public override string FormattedSemanticAnalysis
        {
            get { return GetText(); }
        }
    }
}
