using System.Collections.Generic;

namespace Cake.RBS.Compiler
{
    /// <summary>
    /// A compiler of the rule-based system's rules: it turns a rule's using block and condition code into
    /// the source of a class, and maps the compiler's error lines back to the rule's text.
    /// </summary>
    public abstract class RBS_RuleCompiler
    {
        public string ConditionCaption { get; set; }

        public string UsingCaption { get; set; } = "Using";

        public string DefaultUsingCodeTemplate { get; set; }

        public string DefaultConditionCodeTemplate { get; set; }

        public List<RuleParameter> DefaultRuleParameters { get; set; }

        public abstract bool GenerateRuleCode(IEnumerable<RuleParameter> parameters, string conditionCode, string actionCode, string elseCode, string usingNamespaces, ref string code);

        public abstract int ParseErrorLine(int lineNumber, int usingTextLines, int conditionTextLines, int actionTextLines, int elseTextLines);
    }
}
