using System;
using System.Globalization;

namespace Cake.Utilities
{
    /// <summary>
    /// The format provider the program formats its messages with (the current UI culture).
    /// </summary>
    public static class StringFormatter
    {
        public static IFormatProvider GetInstance()
        {
            return CultureInfo.CurrentUICulture;
        }
    }
}
