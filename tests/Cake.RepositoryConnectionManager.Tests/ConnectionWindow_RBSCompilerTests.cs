using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cake.Engine;
using Cake.RBS.Compiler;
using Cake.RepositoryConnectionManager;
using Xunit;

namespace Cake.RepositoryConnectionManager.Tests
{
    public class ConnectionWindow_RBSCompilerTests
    {
        private const string Usings = "using System;\r\nusing System.Collections.Generic;\r\nusing System.Linq;\r\nusing Cake.Engine;";

        [Fact]
        public void FilteringRuleCompilesAndFilters()
        {
            var compiler = new ConnectionWindow_RBSCompiler();
            List<RuleCompilationError> errors;

            var type = compiler.CompileRule(null, Usings, "return inputArtifacts.Where(a => a.Name.StartsWith(\"REQ\")).ToList();", out errors);

            Assert.Empty(errors);
            var rule = System.Activator.CreateInstance(type);
            Assert.IsAssignableFrom<Cake.RBS.Compiler.Rule.RBS_CompiledRule>(rule);
            var input = new List<Artifact> { new Artifact(null, 1, "REQ-1"), new Artifact(null, 2, "DOC-1"), new Artifact(null, 3, "REQ-2") };
            var output = (IEnumerable<Artifact>)type.GetMethod("FilterArtifacts").Invoke(rule, new object[] { input });
            Assert.Equal(new[] { "REQ-1", "REQ-2" }, output.Select(a => a.Name).ToArray());
        }

        [Fact]
        public void BadRuleReportsItsOwnLine()
        {
            var compiler = new ConnectionWindow_RBSCompiler();
            List<RuleCompilationError> errors;

            var type = compiler.CompileRule(null, Usings, "var artifacts = new List<Artifact>();\r\nreturn artifactz;", out errors);

            Assert.Null(type);
            var error = Assert.Single(errors);
            Assert.Equal(2, error.Line);
            Assert.Equal(compiler.ConditionCaption, error.Section);
        }

        [Fact]
        public void BadUsingIsReportedInTheUsingBlock()
        {
            var compiler = new ConnectionWindow_RBSCompiler();
            List<RuleCompilationError> errors;

            compiler.CompileRule(null, "using System;\r\nusing No.Such.Namespace;\r\nusing System.Collections.Generic;\r\nusing Cake.Engine;", compiler.DefaultConditionCodeTemplate, out errors);

            var error = Assert.Single(errors);
            Assert.Equal(2, error.Line);
            Assert.Equal(compiler.UsingCaption, error.Section);
        }
    }
}
