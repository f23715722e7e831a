namespace Cake.Engine
{
    /// <summary>
    /// A special sentence of the engine: a sentence kept under a special-sentence type (the types the GUI lists by id).
    /// </summary>
    public partial class Special_Sentence : CAKEElement
    {
        public Special_Sentence(CAKEEngine Engine, int InternalCode, string Sentence, int TypeId)
            : base(Engine, InternalCode)
        {
            this.Sentence = Sentence;
            this.TypeId = TypeId;
        }

        public string Sentence { get; set; }

        public int TypeId { get; set; }
    }
}
