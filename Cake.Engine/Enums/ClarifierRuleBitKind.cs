namespace Cake.Engine.Enums
{
    /// <summary>
    /// What an element of a tagging (clarifier) rule checks. The element screen names the kinds by what they
    /// restrict (term, term tag, semantic); the rule screen by the evidence they give: both names stand for one value.
    /// </summary>
    public enum ClarifierRuleBitKind
    {
        Undefined = 0,
        /// <summary>A term (or, without one, a term tag) that must stand at the position.</summary>
        Semantic = 1,
        /// <summary>A term (or, without one, a term tag) that must not stand at the position.</summary>
        Tagger = 2,
        /// <summary>The term itself.</summary>
        Term = 3,
        /// <summary>The term tag of the word at the position.</summary>
        TermTag = 4,
        /// <summary>The semantic (cluster) of the word at the position.</summary>
        NotSemantic = 5,
        /// <summary>The term tag and the semantic of the word at the position.</summary>
        NotSemanticTagTerm = 6,

        POSITIVE_LEXICAL_EVIDENCE = Semantic,
        NEGATIVE_LEXICAL_EVIDENCE = Tagger,
        LEXICAL_CONSTRAIN = Term,
        SEMANTIC_EVIDENCE = TermTag,
        MORPHO_SYNTACTIC_EVIDENCE = NotSemantic,
        GRAMMATICAL_CONSTRAIN = NotSemanticTagTerm
    }
}
