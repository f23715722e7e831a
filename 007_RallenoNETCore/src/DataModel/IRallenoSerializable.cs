/*
 * Contract for types that turn themselves into a string and back, with an encryption flag in each
 * direction.
 */
namespace Ralleno.NET.Core.DataModel {
    public interface IRallenoSerializable<T> {
        string Serialize(bool isEncrypted);

        T Deserialize(string json, bool isEncrypted);
    }
}
