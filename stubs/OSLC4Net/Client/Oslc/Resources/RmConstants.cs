// Stand-in for OSLC4Net's requirements-management constants: the names the callers look up.
using OSLC4Net.Core.Model;

namespace OSLC4Net.Client.Oslc.Resources
{
    public static class RmConstants
    {
        public const string NAVIGATION_NAMESPACE = "http://jazz.net/ns/rm/navigation#";

        /// <summary>
        /// The folder an artifact sits in.
        /// </summary>
        public static readonly QName PROPERTY_PARENT_FOLDER = new QName(NAVIGATION_NAMESPACE, "parent");
    }
}
