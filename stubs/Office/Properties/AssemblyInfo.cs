// Stand-in for Office/VSTO: lets the example host (stubs/OfficeHost) do Word's part
// (raise ribbon events, click buttons) without widening the public surface; the add-ins' tests
// do the same.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("OfficeHost")]
[assembly: InternalsVisibleTo("Document.Generation.Plugin.Tests")]
[assembly: InternalsVisibleTo("Quarinor.Authoring.Library.Client.Excel.Tests")]
[assembly: InternalsVisibleTo("Document.Generation.Plugin.VerificationAndValidation.Tests")]
[assembly: InternalsVisibleTo("Quarinor.Authoring.Library.Client.Word.Plugin.Tests")]
