using Cake.Enums;
using Domain.Dto.Cake;

namespace Quasator.Next.Services.Controllers.Document;

/// <summary>
/// Request to create a workproduct
/// </summary>
public record CreateWorkproductRequest(
  string Name,
  string Description, 
  int RootArtifactId,
  string Header = "",
  int ParentId = 0,
  string CodeInSource = "",
  ArtifactTypes ArtifactType = ArtifactTypes.Document,
  List<MetadataDto>? Properties = null);
