using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.RBS.Compiler;

namespace Cake.RBS.PL.RBS
{
    /// <summary>
    /// The compiler of the main window's rules: a rule's condition code is the body of a method that takes the engine
    /// (and the rule's further parameters) and returns its result.
    /// </summary>
    public class RBS_EngineRuleCompiler : CSharpCompilerBase
    {
        public RBS_EngineRuleCompiler()
        {
            // The generated source: the using block, then four lines down to the method's body (see GenerateRuleCode).
            UsingOffset = 0;
            ConditionOffset = 4;
            ConditionCaption = "Condition";
            NamespaceToUse = "KnowledgeManagerRules";
            ClassToUse = "EngineRule";
            FunctionToUse = "Run";
            DefaultUsingCodeTemplate = "using System;\r\nusing System.Linq;\r\nusing Cake.Engine;";
            DefaultConditionCodeTemplate = "return engine.Terms.Count;";
            DefaultRuleParameters = new List<RuleParameter> { new RuleParameter(typeof(CAKEEngine), "engine", CardinalityEnum.Required, false) };
            AssembliesBase = new List<System.Reflection.Assembly>
            {
                typeof(object).Assembly,
                typeof(System.Uri).Assembly,
                typeof(Enumerable).Assembly,
                typeof(CAKEEngine).Assembly,
                typeof(Cake.RBS.Compiler.Rule.RBS_CompiledRule).Assembly
            };
        }

        public override bool GenerateRuleCode(IEnumerable<RuleParameter> parameters, string conditionCode, string actionCode, string elseCode, string usingNamespaces, ref string code)
        {
            List<RuleParameter> allParameters = DefaultRuleParameters.Concat(parameters ?? Enumerable.Empty<RuleParameter>()).ToList();
            string parametersJoined = null;
            string typeOfParametersJoined = null;
            GenerateStringsOfTypesAndParameters(allParameters, ref parametersJoined, ref typeOfParametersJoined, false);
            code = string.Join("\r\n", usingNamespaces,
                "namespace " + NamespaceToUse + " {",
                "public class " + ClassToUse + " : Cake.RBS.Compiler.Rule.RBS_CompiledRule {",
                "public override System.Type[] GetTargetTypes() { return new System.Type[] { " + typeOfParametersJoined + " }; }",
                "public object " + FunctionToUse + "(" + parametersJoined + ") {",
                conditionCode,
                "} } }");
            return true;
        }

        /// <summary>
        /// Runs a rule compiled here over the engine: its result.
        /// </summary>
        public object Run(object compiledRule, CAKEEngine engine)
        {
            return compiledRule.GetType().GetMethod(FunctionToUse).Invoke(compiledRule, new object[] { engine });
        }

        /// <summary>
        /// A line of the generated source as a line of the using block or of the condition code.
        /// </summary>
        public override int ParseErrorLine(int lineNumber, int usingTextLines, int conditionTextLines, int actionTextLines, int elseTextLines)
        {
            return lineNumber > UsingOffset + ConditionOffset + usingTextLines ? lineNumber - UsingOffset - ConditionOffset - usingTextLines : lineNumber - UsingOffset;
        }
    }
}
