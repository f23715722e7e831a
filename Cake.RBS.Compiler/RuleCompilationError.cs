namespace Cake.RBS.Compiler
{
    /// <summary>
    /// A compiler error as the rule's author sees it: the line within the section (using block or condition)
    /// that caused it.
    /// </summary>
    public class RuleCompilationError
    {
        public RuleCompilationError(string section, int line, string errorNumber, string message)
        {
            Section = section;
            Line = line;
            ErrorNumber = errorNumber;
            Message = message;
        }

        public string Section { get; private set; }

        public int Line { get; private set; }

        public string ErrorNumber { get; private set; }

        public string Message { get; private set; }

        public override string ToString()
        {
            return string.Format("{0} ({1}): {2} {3}", Section, Line, ErrorNumber, Message);
        }
    }
}
