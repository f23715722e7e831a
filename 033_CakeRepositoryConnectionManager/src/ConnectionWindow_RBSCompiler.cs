/*
 * Builds the full C# source of a compiled rule class that filters artifacts, placing a
 * user-written method body inside it. The constructor fills the base class settings: the names,
 * the template, the default usings and body, one default parameter and the referenced assemblies.
 * GenerateRuleCode formats the template with the default parameter first, and GenerateMetricCode
 * does the same with no caller parameters. ParseErrorLine maps error lines in that source back to
 * the user's text, using offsets tied to the template's layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cake.Engine;
using Cake.RBS.Compiler;

namespace Cake.RepositoryConnectionManager
{
    public class ConnectionWindow_RBSCompiler : CSharpCompilerBase
    {
        #region Parsing Fields

        const string _DefaultConditionCodeTemplate = "List<Artifact> artifacts = new List<Artifact>();\r\nreturn artifacts;";

        #endregion

        #region Compilation Fields

        /// <summary>
        /// Placeholders: {6} usings, {0} namespace, {1} class, {2} target types, {3} method name,
        /// {4} parameter list, {5} method body. Doubled braces are literal braces. One blank line
        /// comes before the usings, and nine lines separate the usings from the body; UsingOffset
        /// and ConditionOffset encode these counts.
        /// </summary>
        private const string ClassToFilterArtifacts = "\r\n        {6}\r\n        namespace {0} {{\r\n            [Serializable]\r\n            public class {1} : Cake.RBS.Compiler.Rule.RBS_CompiledRule  {{\r\n\r\n                public override Type[] GetTargetTypes(){{\r\n                    return new Type[] {{ {2} }};\r\n                }}\r\n\r\n                public IEnumerable<Cake.Engine.Artifact> {3}({4}){{\r\n                     {5}\r\n                }}\r\n            }} \r\n        }}";

        private const string UsingTemplate = "using System;\r\nusing System.Collections.Generic;\r\nusing Cake.Engine;";
        private const string ParameterToFilterArtifacts = "IEnumerable<Cake.Engine.Artifact> inputArtifacts";
        private const string TypeOfToFilterArtifacts = @"typeof(IEnumerable<Cake.Engine.Artifact>)";

        const string FunctionName = "FilterArtifacts";
        const string NameSpaceName = "ConnectionWindowFilter";
        const string ClassName = "CustomCodeFilterArtifacts";
        const string FunctionParameterName = "inputArtifacts";

        #endregion

        public ConnectionWindow_RBSCompiler()
        {
            UsingOffset = 1;
            ConditionOffset = 9;
            ConditionCaption = RepositoryConnectionManager.My.Resources.OslcKmConnectionWindowResources.CaptionFilteringRule;

            NamespaceToUse = NameSpaceName;
            ClassToUse = ClassName;
            FunctionToUse = FunctionName;
            ParameterTypesToUse = TypeOfToFilterArtifacts;
            ParametersToUse = ParameterToFilterArtifacts;
            TemplateToUse = ClassToFilterArtifacts;
            DefaultUsingCodeTemplate = UsingTemplate;
            DefaultRuleParameters = new List<RuleParameter>(new RuleParameter[] {new RuleParameter(typeof(Artifact), FunctionParameterName, CardinalityEnum.Required, true)});
            DefaultConditionCodeTemplate = _DefaultConditionCodeTemplate;
            AssembliesBase = new List<System.Reflection.Assembly>() {
                typeof(object).Assembly,
                typeof(Uri).Assembly,
                typeof(System.Xml.NameTable).Assembly,
                typeof(System.Data.DataTable).Assembly,
                typeof(System.Linq.Enumerable).Assembly,
                typeof(Cake.Engine.Artifact).Assembly,
                typeof(Cake.RBS.Compiler.Rule.RBS_CompiledRule).Assembly
                };
        }

        /// <summary>
        /// The two notUsed strings are ignored. A null parameter sequence counts as empty, and the
        /// caller's sequence is copied, not modified. The method always returns true.
        /// </summary>
        public override bool GenerateRuleCode(IEnumerable<RuleParameter> parameters, string funtionCode, string notUsed1, string notUsed2, string usingNamespaces, ref string code)
        {
            code = string.Empty;
            string typeOfParamatersJoined = string.Empty;
            string parametersJoined = string.Empty;

            //add basic parameters at the beginning
            List<RuleParameter> resultParameters;
            if (parameters == null)
            {
                resultParameters = new List<RuleParameter>();
            }
            else
            {
                resultParameters = new List<RuleParameter>(parameters);
            }
            resultParameters.InsertRange(0,DefaultRuleParameters);

            if (resultParameters != null && resultParameters.Count > 0)
                GenerateStringsOfTypesAndParameters(resultParameters, ref parametersJoined, ref typeOfParamatersJoined, false);

            // Only the template is parsed as a format string, so braces in the user's body or
            // usings are inserted unchanged.
            code = string.Format(TemplateToUse,
                                                 NamespaceToUse,
                                                 ClassToUse,
                                                 typeOfParamatersJoined,
                                                 FunctionToUse,
                                                 parametersJoined,
                                                 funtionCode,
                                                 usingNamespaces);

            return true;
        }

        public bool GenerateMetricCode(string funtionCode, string usingNamespaces, ref string code)
        {
            return GenerateRuleCode(null, funtionCode, string.Empty, string.Empty, usingNamespaces, ref code);
        }

        public override int ParseErrorLine(int lineNumber, int usingTextLines, int conditionTextLines, int actionTextLines, int elseTextLines)
        {
            if (lineNumber > ConditionOffset + UsingOffset + usingTextLines)
                lineNumber -= (UsingOffset + ConditionOffset + usingTextLines);
            else if (lineNumber > UsingOffset)
                lineNumber -= UsingOffset;

            return lineNumber;
        }
    }
}
