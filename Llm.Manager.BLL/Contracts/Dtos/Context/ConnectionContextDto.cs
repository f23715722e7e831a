// The documents of a connection as context.
namespace Llm.Contracts.Dtos.Context
{
    public class ConnectionContextDto : IContextDto
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public ModuleDto[] Modules { get; set; }
        public WorkproductDto[] Workproducts { get; set; }
    }
}
