using Cake.EngineManagement;

namespace Cake.ConnectionFactory.Enums
{
    /// <summary>
    /// The code of a retrieval configuration as the repository database stores it (one byte).
    /// </summary>
    public struct CAKEDBRetrievalDefinition
    {
        private readonly byte code;

        private CAKEDBRetrievalDefinition(byte code)
        {
            this.code = code;
        }

        public static explicit operator CAKEDBRetrievalDefinition(RetrievalDefinition definition) => new CAKEDBRetrievalDefinition((byte)definition);

        public static explicit operator CAKEDBRetrievalDefinition(int code) => new CAKEDBRetrievalDefinition((byte)code);

        public static implicit operator byte(CAKEDBRetrievalDefinition definition) => definition.code;
    }
}
