// A document and its elements as context.
namespace Llm.Contracts.Dtos.Context
{
    public class ModuleDto
    {
        public int CodeInSAS { get; set; }
        public string CodeInSource { get; set; }
        public string ConnectionIdentifier { get; set; }
        public string Name { get; set; }
        public WorkproductDto[] Workproducts { get; set; }
    }
}
