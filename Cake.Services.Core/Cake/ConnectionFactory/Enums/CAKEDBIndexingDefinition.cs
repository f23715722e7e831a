using Cake.EngineManagement;

namespace Cake.ConnectionFactory.Enums
{
    /// <summary>
    /// The code of an indexing configuration as the repository database stores it (one byte).
    /// </summary>
    public struct CAKEDBIndexingDefinition
    {
        private readonly byte code;

        private CAKEDBIndexingDefinition(byte code)
        {
            this.code = code;
        }

        public static explicit operator CAKEDBIndexingDefinition(IndexingDefinition definition) => new CAKEDBIndexingDefinition((byte)definition);

        public static explicit operator CAKEDBIndexingDefinition(int code) => new CAKEDBIndexingDefinition((byte)code);

        public static implicit operator byte(CAKEDBIndexingDefinition definition) => definition.code;
    }
}
