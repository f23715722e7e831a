// Stand-in for Office/VSTO: lets the example host (stubs/OfficeHost) do Word's part
// (raise ribbon events, click buttons) without widening the public surface.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("OfficeHost")]
