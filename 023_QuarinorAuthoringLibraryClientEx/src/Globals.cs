using Microsoft.Office.Tools.Excel;

namespace Quarinor.Authoring.Library.Client.Excel.Plugin
{
    /// <summary>
    /// The add-in and the factory Excel handed it, for the ribbon.
    /// </summary>
    internal sealed class Globals
    {
        private Globals()
        {
        }

        private static ThisAddIn _ThisAddIn;
        private static ApplicationFactory _factory;

        internal static ThisAddIn ThisAddIn
        {
            get
            {
                return _ThisAddIn;
            }
            set
            {
                if ((_ThisAddIn == null))
                {
                    _ThisAddIn = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        internal static ApplicationFactory Factory
        {
            get
            {
                return _factory;
            }
            set
            {
                if ((_factory == null))
                {
                    _factory = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
    }
}
