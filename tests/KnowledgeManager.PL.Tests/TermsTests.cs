/*
 * Tests the term model of the engine: registering terms, synonyms per language, translations, name
 * validation, saving through CreateOrUpdateTerm, and deleting terms that are in use. Every test
 * starts from a new in-memory engine. The tests that validate or save wrap that engine in a data
 * store to reach its vocabulary. The Save helper fixes every argument but the name, tag, clusters
 * and cluster-change flag, and reports which refusal callback fired.
 */
using System;
using System.Collections.Generic;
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
            // A null language makes the term take the engine's working language, and the
            // constructor registers it in engine.Terms. Gender 2 is read as Feminine.
            Term pump = new Term(engine, "pump", engine.NounType, null, Gender: 2);
            // With Synchronize false, the DataBaseCode becomes the InternalCode, but the term is
            // not added to engine.Terms.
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
            // The head term is added straight to the list, with no relationship built.
            tap.HeadTerms.Add(valve);

            // The test expects tap to count as a synonym with no language given and for English,
            // but not for French.
            Assert.True(tap.get_IsSynonym(null));
            Assert.True(tap.get_IsSynonym(engine.EnglishLanguage));
            Assert.False(tap.get_IsSynonym(engine.FrancaisLanguage));
            // A term with no head terms is not a synonym.
            Assert.False(valve.get_IsSynonym(null));
        }
            [Fact]
        public void ATranslationTakesThePlaceOfTheOneInItsLanguageAndIsSharedByAll()
        {
            SessionEngine engine = new SessionEngine();
            Term pump = engine.AddTerm("pump", engine.NounType);
            Term pompe = new Term(engine, "pompe", engine.NounType, engine.FrancaisLanguage);
            Term pompe2 = new Term(engine, "pompe à eau", engine.NounType, engine.FrancaisLanguage);
            Term pumpe = new Term(engine, "pumpe", engine.NounType, engine.DeutchLanguage);

            // Two terms in the same language are not linked as translations, and the call returns
            // false.
            Assert.False(engine.BuildOrUpdateTranslation(pump, engine.AddTerm("motor", engine.NounType), true, true));
            Assert.True(engine.BuildOrUpdateTranslation(pump, pompe, true, true));
            Assert.True(engine.BuildOrUpdateTranslation(pump, pumpe, true, true));
            // Translations are shared across the set: from pompe, the German term is pumpe even
            // though the two were never linked directly.
            Assert.Same(pumpe, engine.GetTranslationTerm(pompe, engine.DeutchLanguage));
            Assert.True(pump.IsPivotLanguage());

            // A second French term takes the place of the first.
            Assert.True(engine.BuildOrUpdateTranslation(pump, pompe2, true, true));
            Assert.Same(pompe2, pump.GetTranslationTerm(engine.FrancaisLanguage));
            // The replaced French term loses its link to English.
            Assert.Null(pompe.GetTranslationTerm(engine.EnglishLanguage));
        }

        [Fact]
        public void DeletingInTheTermsOwnLanguageCutsAllItsTranslationsElseOnlyThatLanguages()
        {
            SessionEngine engine = new SessionEngine();
            Term pump = engine.AddTerm("pump", engine.NounType);
            Term pompe = new Term(engine, "pompe", engine.NounType, engine.FrancaisLanguage);
            Term pumpe = new Term(engine, "pumpe", engine.NounType, engine.DeutchLanguage);
            engine.BuildOrUpdateTranslation(pump, pompe, true, true);
            engine.BuildOrUpdateTranslation(pump, pumpe, true, true);
            Term other;

            // The name check ignores case ("Pompe" finds "pompe"). For any other term, it reports
            // pump, the term that name already translates.
            Assert.True(engine.TermHasAnyTranslation("Pompe", engine.FrancaisLanguage, engine.AddTerm("motor", engine.NounType), out other));
            Assert.Same(pump, other);
            // Checking the same name for pump itself is not a clash.
            Assert.False(engine.TermHasAnyTranslation("pompe", engine.FrancaisLanguage, pump, out other));

            // Cutting pump's German removes only that language; its French stays.
            engine.DeleteAllTranslationsOfThisTermInThisLanguage(pump, engine.DeutchLanguage, true);
            Assert.Null(pump.GetTranslationTerm(engine.DeutchLanguage));
            Assert.Same(pompe, pump.GetTranslationTerm(engine.FrancaisLanguage));
            // Called on pompe in its own language, the cut also takes pump's French away.
            engine.DeleteAllTranslationsOfThisTermInThisLanguage(pompe, engine.FrancaisLanguage, true);
            Assert.Null(pump.GetTranslationTerm(engine.FrancaisLanguage));
        }

        [Fact]
        public void ATermNameIsRefusedBlankOrTakenByTheTagInTheLanguageAndSimilarOnesAreListed()
        {
            SessionEngine engine = new SessionEngine();
            Vocabulary vocabulary = new DataStore(engine, null).Vocabulary;
            Term valve = engine.AddTerm("válvula", engine.NounType);
            List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings;
            Term existing, similar;
            string error, message;

            // A blank name is refused.
            Assert.False(vocabulary.ValidateTerm(null, " ", engine.NounType, out warnings));
            // A trailing space and different case still clash with "válvula" under the same tag,
            // and the clashing term comes back in existing.
            Assert.False(vocabulary.ValidateTerm(null, "Válvula ", engine.NounType, null, true, out warnings, null, null, null, out existing, out error, null));
            Assert.Same(valve, existing);
            // A term validated under its own name does not clash with itself.
            Assert.True(vocabulary.ValidateTerm(valve, "válvula", engine.NounType, out warnings));
            // The same name passes in another language.
            Assert.True(vocabulary.ValidateTerm(null, "válvula", engine.NounType, out warnings, engine.FrancaisLanguage));

            // The similar-term check ignores case and accents. It returns false, hands back the
            // match, and lists the names after ", ".
            Assert.False(vocabulary.CheckSimilarTermsWhenAddTerm("VALVULA", out similar, out message));
            Assert.Same(valve, similar);
            Assert.Equal(", válvula", message);
            Assert.True(vocabulary.CheckSimilarTermsWhenAddTerm("valvula", out similar, out message, engine.FrancaisLanguage));
            // The capitalisation flag is taken from the trimmed name, and the term is registered
            // in the engine with CustomCapitalization set.
            Term nasa = vocabulary.InserTerm_Light(" NASA ", engine.NounType, null, "NASA".IsTermNameCapitalizedOnPurpose());
            Assert.True(nasa.CustomCapitalization);
            Assert.Same(nasa, engine.Terms[nasa.InternalCode]);
        }

        [Fact]
        public void ATermLeavingAClusterAPatternSlotRestrictsItToIsRefused()
        {
            SessionEngine engine = new SessionEngine();
            Vocabulary vocabulary = new DataStore(engine, null).Vocabulary;
            SemanticItem valves = engine.AddSemanticItem("Valves", null);
            Term valve = engine.AddTerm("valve", engine.NounType);
            valve.Add_Cluster_To_List(valves);
            Pattern pattern = engine.AddPattern("open valve");
            Pattern_SLOT slot = pattern.AddSLOT(new Pattern_SLOT { TermRestriction = valve, SemanticRestriction = valves });
            List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings;
            Term existing;
            string error;

            // Keeping the cluster that the slot restricts to passes validation.
            Assert.True(vocabulary.ValidateTerm(valve, "valve", engine.NounType, new HashSet<SemanticItem> { valves }, true, out warnings, null, null, null, out existing, out error, null));
            // An empty cluster set drops Valves, so validation fails with one warning naming the
            // pattern, slot and cluster.
            Assert.False(vocabulary.ValidateTerm(valve, "valve", engine.NounType, new HashSet<SemanticItem>(), true, out warnings, null, null, null, out existing, out error, null));
            Assert.Equal(Tuple.Create(pattern, slot, valves, 1), Assert.Single(warnings));
        }
            /// <summary>
            /// Every callback writes its own name into called, so refusal holds the callback that
            /// fired, or null if none did. The scope note is always "a note".
            /// </summary>
            private static bool Save(Vocabulary vocabulary, ref Term term, string name, Term_Tag tag, HashSet<SemanticItem> clusters, bool allowChangeClusters, out string refusal)
        {
            string called = null;
            List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings;
            string error;
            Term existing;
            bool exists;
            bool saved = vocabulary.CreateOrUpdateTerm(ref term, name, tag, clusters, null, allowChangeClusters, null, GenderKind.Masculine, true, NumberKind.Singular, true,
                false, 0, 0, 0, 0, null, null, null, "a note", null, true, true, false, false, false, false, false, out warnings,
                () => called = "edit", () => called = "insert", () => called = "exists", () => called = "patterns", out error, out existing, out exists,
                null, null, null, null, null, null, null, true);
            refusal = called;
            return saved;
        }

        [Fact]
        public void ATermIsSavedWithItsValuesAndRefusedThroughTheMatchingCallback()
        {
            SessionEngine engine = new SessionEngine();
            Vocabulary vocabulary = new DataStore(engine, null).Vocabulary;
            SemanticItem valves = engine.AddSemanticItem("Valves", null);
            Term pump = engine.AddTerm("pump", engine.NounType);
            Term created = null, imported = engine.AddTerm("motor", engine.NounType);
            imported.MyLibrary = engine.AddLibrary("lib://standard");
            string refusal;

            // The name is trimmed, the new term is registered, and the note is saved. With
            // allowChangeClusters false, though, the clusters are left null.
            Assert.True(Save(vocabulary, ref created, " gate valve ", engine.NounType, new HashSet<SemanticItem> { valves }, false, out refusal));
            Assert.Same(created, engine.Terms[created.InternalCode]);
            Assert.Equal("gate valve", created.Name);
            Assert.Equal("a note", created.ScopeNote);
            Assert.Null(created.Clusters);
            // With allowChangeClusters true, the same call now applies the clusters.
            Assert.True(Save(vocabulary, ref created, "gate valve", engine.NounType, new HashSet<SemanticItem> { valves }, true, out refusal));
            Assert.Contains(valves, created.Clusters);

            // Renaming to "Pump" clashes with the existing pump despite the case, and the "exists"
            // callback fires.
            Assert.False(Save(vocabulary, ref created, "Pump", engine.NounType, null, false, out refusal));
            Assert.Equal("exists", refusal);
            // A term that belongs to a library is refused through the "edit" callback.
            Assert.False(Save(vocabulary, ref imported, "engine", engine.NounType, null, false, out refusal));
            Assert.Equal("edit", refusal);
            Term none = null;
            // A new term with no tag is refused through the "insert" callback.
            Assert.False(Save(vocabulary, ref none, "seal", null, null, false, out refusal));
            Assert.Equal("insert", refusal);
        }

        [Fact]
        public void ATermInUseIsNotDeletedAndUnclassifiedTagsAreNotSuggestedForTheDomain()
        {
            SessionEngine engine = new SessionEngine();
            Term valve = engine.AddTerm("valve", engine.NounType);
            Term tap = engine.AddTerm("tap", engine.NounType);
            Term seal = engine.AddTerm("seal", engine.NounType);
            tap.HeadTerms.Add(valve);
            engine.AddPattern("fit seal").AddSLOT(new Pattern_SLOT { TermRestriction = seal });

            // Valve is the head term of tap, and seal is restricted by a slot, so neither can be
            // deleted.
            Assert.False(valve.Delete());
            Assert.False(seal.Delete());
            // Tap is used by nothing, so deleting it succeeds and it leaves engine.Terms.
            Assert.True(tap.Delete());
            Assert.False(engine.Terms.ContainsKey(tap.InternalCode));

            // A tag built on the unclassified noun tag counts as unclassified and is not suggested
            // for the domain, while NounType is.
            Term_Tag unclassifiedPart = engine.AddTerm_Tag("Unclassified part", engine.Unclassified_NounType, 102);
            Assert.True(unclassifiedPart.HasAnUnclassifiedTermTag);
            Assert.False(unclassifiedPart.BelongsToDomain_Suggested);
            Assert.True(engine.NounType.BelongsToDomain_Suggested);
        }
    }
}
