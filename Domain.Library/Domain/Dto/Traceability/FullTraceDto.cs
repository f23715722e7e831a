using Domain.Dto.Workproduct;

namespace Domain.Dto.Traceability;

/// <summary>
/// A trace with both of its workproducts in full (descriptions in the form of their modules' sources).
/// </summary>
public class FullTraceDto : TraceDto
{
    public WorkproductFullDto? SourceWorkproduct { get; set; }
    public WorkproductFullDto? TargetWorkproduct { get; set; }
}
