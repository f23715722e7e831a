using System.IO;
using System.Reflection;

namespace Cake.Engine
{
    public partial class GenericLog
    {
        /// <summary>
        /// The folder of the running program (the entry assembly's, else this library's).
        /// </summary>
        public static string GetExecutingAssemblyFolder()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? typeof(GenericLog).Assembly;
            return Path.GetDirectoryName(assembly.Location);
        }
    }
}
