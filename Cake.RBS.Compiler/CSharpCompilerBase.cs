using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.CSharp;

namespace Cake.RBS.Compiler
{
    /// <summary>
    /// A rule compiler whose rules are C#: the generated class is compiled in memory against AssembliesBase.
    /// </summary>
    public abstract class CSharpCompilerBase : RBS_RuleCompiler
    {
        /// <summary>
        /// Generated lines ahead of the using block.
        /// </summary>
        public int UsingOffset { get; set; }

        /// <summary>
        /// Generated lines between the using block and the condition code.
        /// </summary>
        public int ConditionOffset { get; set; }

        public string NamespaceToUse { get; set; }

        public string ClassToUse { get; set; }

        public string FunctionToUse { get; set; }

        public string ParameterTypesToUse { get; set; }

        public string ParametersToUse { get; set; }

        public string TemplateToUse { get; set; }

        public List<Assembly> AssembliesBase { get; set; }

        /// <summary>
        /// Joins the parameters as the method's parameter list ("Type name, ...") and as typeof expressions
        /// ("typeof(Type), ..."); byReference writes each parameter as ref.
        /// </summary>
        protected void GenerateStringsOfTypesAndParameters(List<RuleParameter> parameters, ref string parametersJoined, ref string typeOfParametersJoined, bool byReference)
        {
            parametersJoined = string.Join(", ", parameters.Select(p => string.Format("{0}{1} {2}", byReference ? "ref " : string.Empty, p.TypeName, p.Name)));
            typeOfParametersJoined = string.Join(", ", parameters.Select(p => string.Format("typeof({0})", p.TypeName)));
        }

        /// <summary>
        /// Compiles the rule and returns its generated class, or null with the errors at the rule's own lines.
        /// </summary>
        public Type CompileRule(IEnumerable<RuleParameter> parameters, string usingCode, string conditionCode, out List<RuleCompilationError> errors)
        {
            errors = new List<RuleCompilationError>();
            string code = null;
            if (!GenerateRuleCode(parameters, conditionCode, string.Empty, string.Empty, usingCode, ref code))
            {
                return null;
            }

            int usingLines = CountLines(usingCode);
            int conditionLines = CountLines(conditionCode);

            CompilerParameters compilerParameters = new CompilerParameters();
            compilerParameters.GenerateInMemory = true;
            compilerParameters.GenerateExecutable = false;
            foreach (string location in (AssembliesBase ?? new List<Assembly>()).Select(a => a.Location).Distinct())
            {
                compilerParameters.ReferencedAssemblies.Add(location);
            }

            CompilerResults results;
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                results = provider.CompileAssemblyFromSource(compilerParameters, code);
            }

            foreach (CompilerError error in results.Errors)
            {
                if (error.IsWarning)
                {
                    continue;
                }
                string section = error.Line > UsingOffset + ConditionOffset + usingLines ? ConditionCaption : UsingCaption;
                errors.Add(new RuleCompilationError(section, ParseErrorLine(error.Line, usingLines, conditionLines, 0, 0), error.ErrorNumber, error.ErrorText));
            }

            if (errors.Count > 0)
            {
                return null;
            }
            return results.CompiledAssembly.GetType(NamespaceToUse + "." + ClassToUse);
        }

        private static int CountLines(string text)
        {
            return string.IsNullOrEmpty(text) ? 0 : text.Split('\n').Length;
        }
    }
}
