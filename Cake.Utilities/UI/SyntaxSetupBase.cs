// Cake.Utilities: base of the inference-rule wizard's syntax setup views; the wizard's panels dispose them when
// cleared.
using System.Windows.Controls;

namespace Cake.Utilities
{
    public partial class SyntaxSetupBase : UserControl
    {
    }
}
