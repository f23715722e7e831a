/*
 * Tests two data-store writes that the Excel term import makes: updating an existing term through
 * Vocabulary.CreateOrUpdateTerm, and inserting a cluster through Semantic.InsertSemantic. Import
 * fixes every argument except the scope note, the acc key and whether the sheet's priority
 * applies. It always names the term pump with its current kind. The term is passed by ref, so the
 * call may replace the caller's reference.
 */
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// What the Excel term import writes through the data store: a term updated with or without the Excel's priority,
    /// a cluster made for a row or the one of that name taken.
    /// </summary>
    public class TermExtractorTests
    {
        private static bool Import(DataStore dataStore, ref Term term, string scopeNote, string accKey, bool hasExcelPriority)
        {
            return dataStore.Vocabulary.CreateOrUpdateTerm(ref term, "pump", term.Kind, null, null, true, null, GenderKind.NONE, true, NumberKind.NONE, true, false,
                0, 0, 0, 0, null, null, null, scopeNote, null, true, false, false, false, false, false, false, out var warnings, null, null, null, null,
                out string error, out Term existing, out bool exists, accKey, null, null, null, null, null, null, hasExcelPriority: hasExcelPriority);
        }

        [Fact]
        public void WithoutExcelPriorityTheTermKeepsItsValuesAndFillsTheBlankOnes()
        {
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
            Term pump = engine.AddTerm("pump", engine.NounType);
            pump.ScopeNote = "A machine that moves fluids.";

            // Without priority, the existing scope note is kept, but the blank acc key is filled
            // with ACC-7 and can be looked up by it. With priority, the sheet's scope note wins
            // and the acc key becomes ACC-8, leaving no term under ACC-7.
            Assert.True(Import(dataStore, ref pump, "From the sheet", "ACC-7", false));
            Assert.Equal("A machine that moves fluids.", pump.ScopeNote);
            Assert.Equal("ACC-7", pump.Acc_Key);
            Assert.Equal(new[] { pump }, dataStore.Vocabulary.GetTermsWithThisAccKey("ACC-7"));

            Assert.True(Import(dataStore, ref pump, "From the sheet", "ACC-8", true));
            Assert.Equal("From the sheet", pump.ScopeNote);
            Assert.Empty(dataStore.Vocabulary.GetTermsWithThisAccKey("ACC-7"));
        }

        [Fact]
        public void AClusterOfAnExistingNameIsNotMadeAgain()
        {
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
            SemanticItem hydraulics = engine.AddSemanticItem("Hydraulics", null);
            hydraulics.Type = SemanticType.TOPIC;

            // The new cluster goes under the given parent, Hydraulics. Inserting a name that
            // matches Hydraulics after trimming and ignoring case returns false and hands back the
            // existing item instead of making a second one.
            Assert.True(dataStore.Semantic.InsertSemantic("Pumps", null, hydraulics, false, 0, 0, false, false, false, false, SemanticType.TOPIC,
                null, null, null, null, null, null, out SemanticItem parent, out SemanticItem pumps));
            Assert.Same(hydraulics, pumps.Parent);
            Assert.False(dataStore.Semantic.InsertSemantic(" hydraulics ", null, null, false, 0, 0, false, false, false, false, SemanticType.TOPIC,
                null, null, null, null, null, null, out parent, out SemanticItem again));
            Assert.Same(hydraulics, again);
        }
    }
}
