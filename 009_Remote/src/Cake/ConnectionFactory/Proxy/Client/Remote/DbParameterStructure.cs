using System.Runtime.Serialization;

namespace Cake.ConnectionFactory.Proxy.Client.Remote
{
    /// <summary>
    /// Command parameters as the remote database proxy service carries them in its messages.
    /// </summary>
    [DataContract(Namespace = "http://tempuri.org/")]
    public class DbParameterStructure
    {
    }
}
