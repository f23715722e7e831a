// A source and a target document to trace.
namespace Llm.Contracts.Dtos.Context
{
    public class TraceabilityModuleDto : IContextDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string CodeInSource { get; set; }
        public int TraceabilityProjectId { get; set; }
        /// <summary>
        /// SourceId and TargetId sit beside their workproduct arrays, but nothing here checks that
        /// the arrays belong to those ids. Both arrays start as null.
        /// </summary>
        public int SourceId { get; set; }
        public WorkproductDto[] SourceWorkproducts { get; set; }
        public int TargetId { get; set; }
        public WorkproductDto[] TargetWorkproducts { get; set; }
    }
}
