// Stand-in for Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute (VSTO,
// not served): marks the add-in class that the host creates.
using System;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }
}
