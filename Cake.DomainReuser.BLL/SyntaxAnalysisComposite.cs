using System.Collections.Generic;
using System.Linq;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A node of a sentence's syntax analysis tree: a group of nodes, an applied pattern (AppliedPattern)
    /// or a token (SyntaxInputInfo). The tree views show it and build its tooltip from the pattern or the token.
    /// </summary>
    public partial class SyntaxAnalysisComposite
    {
        public SyntaxAnalysisComposite()
        {
            Children = new List<SyntaxAnalysisComposite>();
        }

        /// <summary>
        /// The pattern the node stands for; null for tokens and groups.
        /// </summary>
        public AppliedPattern thePatternApplied { get; protected set; }

        /// <summary>
        /// The token the node stands for; null for patterns and groups.
        /// </summary>
        public SyntaxInputInfo theToken { get; protected set; }

        public List<SyntaxAnalysisComposite> Children { get; private set; }

        /// <summary>
        /// The analysis as text: the children's analyses one after another, a pattern as its description
        /// followed by what it covers in brackets, a token as its text.
        /// </summary>
        public virtual string FormattedSemanticAnalysis
        {
            get { return string.Join(" ", Children.Select(c => c.FormattedSemanticAnalysis).Where(t => !string.IsNullOrEmpty(t)).ToArray()); }
        }
    }
}
