/*
 * Plain data holder for one requirement's details in a report: identity, texts, author and user
 * fields, and several counts. It has no logic, so unset strings stay null and counts stay zero.
 */
namespace Quarinor.Authoring.Library.Auxiliar
{
    public class ReportRequirementInfo
    {
        public string AbsoluteNumber { get; set; }
        public string Header { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        public string AuthorName { get; set; }
        public string UserName { get; set; }
        public string LastModificationUser { get; set; }
        public int Level { get; set; }
        public string Code { get; set; }
        public int VersionCount { get; set; }
        public int NumOleObjects { get; set; }
        public int ModuleVolatilityCount { get; set; }
        public string AuthorEmailAddress { get; set; }
    }
}
