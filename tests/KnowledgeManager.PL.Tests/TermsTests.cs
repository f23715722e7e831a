using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class TermsTests
    {
        [Fact]
        public void ANewTermIsHeldByTheEngineInItsWorkingLanguageUnlessNotSynchronized()
        {
            SessionEngine engine = new SessionEngine();
            Term pump = new Term(engine, "pump", engine.NounType, null, Gender: 2);
            Term stored = new Term(engine, "valve", engine.NounType, engine.FrancaisLanguage, Synchronize: false, DataBaseCode: 9000);

            Assert.Same(pump, engine.Terms[pump.InternalCode]);
            Assert.Same(engine.WorkingLanguage, pump.Language);
            Assert.Equal(GenderKind.Feminine, pump.Gender);
            Assert.Equal(9000, stored.InternalCode);
            Assert.False(engine.Terms.ContainsKey(9000));
        }

        [Fact]
        public void ASynonymIsOneInItsHeadTermsLanguageOnly()
        {
            SessionEngine engine = new SessionEngine();
            Term valve = engine.AddTerm("valve", engine.NounType);
            Term tap = engine.AddTerm("tap", engine.NounType);
            tap.HeadTerms.Add(valve);

            Assert.True(tap.get_IsSynonym(null));
            Assert.True(tap.get_IsSynonym(engine.EnglishLanguage));
            Assert.False(tap.get_IsSynonym(engine.FrancaisLanguage));
            Assert.False(valve.get_IsSynonym(null));
        }
    }
}
