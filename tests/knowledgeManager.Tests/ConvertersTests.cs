using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.ThesaurusLibrary;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// What 017's converters rest on that runs without WPF: a term is a metadata (the metadata icon) when it is a
    /// root of the engine's metadata catalog, and only then.
    /// </summary>
    public class ConvertersTests
    {
        [Fact]
        public void OnlyARootOfTheMetadataCatalogIsAMetadata()
        {
            SessionEngine engine = new SessionEngine();
            Term author = engine.AddTerm("author", engine.NounType);
            Term smith = engine.AddTerm("smith", engine.NounType);
            Assert.False(author.IsMetadata);

            ThesaurusRepository thesaurus = new DataStore(engine, null, null, null, System.DateTime.Now).Vocabulary.ThesaurusRepository;
            thesaurus.RSHP_Add(engine.Semantics_Acc_MetadataCatalog, null, 0, author, smith, false, "1", "1");

            Assert.True(author.IsMetadata);
            Assert.False(smith.IsMetadata);
        }
    }
}
