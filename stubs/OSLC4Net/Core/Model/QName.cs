// Stand-in for OSLC4Net's qualified name: a namespace and a local part, equal by value.
namespace OSLC4Net.Core.Model
{
    public class QName
    {
        public QName(string namespaceURI, string localPart)
        {
            NamespaceURI = namespaceURI ?? string.Empty;
            LocalPart = localPart ?? string.Empty;
        }

        public string NamespaceURI { get; }

        public string LocalPart { get; }

        public override bool Equals(object obj)
        {
            return obj is QName other && other.NamespaceURI == NamespaceURI && other.LocalPart == LocalPart;
        }

        public override int GetHashCode()
        {
            return (NamespaceURI + LocalPart).GetHashCode();
        }

        public override string ToString()
        {
            return NamespaceURI + LocalPart;
        }
    }
}
