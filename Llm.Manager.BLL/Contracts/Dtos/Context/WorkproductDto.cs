// An element of a document as context.
namespace Llm.Contracts.Dtos.Context
{
    /// <summary>
    /// Every property is a string that starts as null, and nothing here requires any of them to be
    /// set.
    /// </summary>
    public class WorkproductDto
    {
        public string Name { get; set; }
        public string CodeInSAS { get; set; }
        public string CodeInSource { get; set; }
        public string Description { get; set; }
        public string VisualCode { get; set; }
        public string Header { get; set; }
    }
}
