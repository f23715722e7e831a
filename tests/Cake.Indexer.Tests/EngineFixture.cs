/*
 * Builds a small in-memory CAKEEngine for the indexer tests. Each test creates its own fixture,
 * may change its patterns or slots, and only then calls NewIndexer. NewIndexer builds the patterns
 * tree from the patterns that are indexable at that moment, so any change made after it is not
 * seen by that indexer.
 */
using System.Collections.Generic;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.Indexer.Tests
{
    /// <summary>
    /// An engine built in memory: a few terms, word types, a semantic cluster, the number words,
    /// and the pattern "&lt;noun&gt; shall &lt;verb&gt; &lt;noun&gt;" with its relationship and meta.
    /// </summary>
    internal class EngineFixture
    {
        /// <summary>
        /// The fields are public so tests can reach the parts built here and change them before
        /// indexing.
        /// </summary>
        public CAKEEngine Engine = new CAKEEngine();
        public SemanticItem Component, Person, Supplies;
        public Term Pump, Fuel, Supply, FuelPump, Engineer;
        public Pattern Requirement;
        public Pattern_SLOT Subject, Shall, Action, Object;

        public EngineFixture()
        {
            Component = Engine.AddSemanticItem("Component", null);
            Person = Engine.AddSemanticItem("Person", null);
            // supplies becomes the relationship kind of the verb supply below, so a relationship
            // built around that verb gets it as Kind.
            Supplies = Engine.AddSemanticItem("supplies", null);
            // pump and fuel pump are Components and can fill Subject. fuel has no cluster, so it
            // can only fill Object.
            Pump = Engine.AddTerm("pump", Engine.NounType);
            Pump.AddCluster(Component);
            Fuel = Engine.AddTerm("fuel", Engine.NounType);
            FuelPump = Engine.AddTerm("fuel pump", Engine.NounType);
            FuelPump.AddCluster(Component);
            // engineer is a Person, not a Component, so it fails Subject; the matching-log tests
            // rely on this.
            Engineer = Engine.AddTerm("engineer", Engine.NounType);
            Engineer.AddCluster(Person);
            Supply = Engine.AddTerm("supply", Engine.VerbType);
            Supply.RSHP_Type = Supplies;
            Engine.AddTerm("the", Engine.StopWordType);

            // The words and values alternate: an even index holds the word and the next odd index
            // its digits.
            string[] numbers = { "one", "1", "two", "2", "three", "3", "twenty", "20", "hundred", "100" };
            // i steps by 2, so each pass reads one pair; at i = 8 it adds hundred with value 100.
            for (int i = 0; i < numbers.Length; i += 2)
            {
                // Multiplier words (hundred) run iteratively: they multiply the words before them.
                Engine.AddAbc(numbers[i + 1], numbers[i], 9, null, "number word").RunIteratively = numbers[i] == "hundred";
            }

            Requirement = Engine.AddPattern("<noun> shall <verb> <noun>");
            Subject = Requirement.AddSLOT(new Pattern_SLOT { TermTagRestriction = Engine.NounType, SemanticRestriction = Component });
            // Shall matches by the word alone and has no type restriction.
            Shall = Requirement.AddSLOT(new Pattern_SLOT { NameRestriction = "shall" });
            Action = Requirement.AddSLOT(new Pattern_SLOT { TermTagRestriction = Engine.VerbType });
            Object = Requirement.AddSLOT(new Pattern_SLOT { TermTagRestriction = Engine.NounType });
            // All three entries belong to relationship 1. The verb slot gives the kind and order
            // 0, Subject takes concept order 1 and Object order 2. For "pump shall supply fuel"
            // this yields supply:0, pump:1, fuel:2.
            Requirement.AddRSHPToGenerate(new List<Pattern_SLOT_RSHP_Info>
            {
                new Pattern_SLOT_RSHP_Info { PatternSLOT = Action, RoleOfTheSLOT = PatternSLOTKind.VERBSide, RSHP_OfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = Subject, RoleOfTheSLOT = PatternSLOTKind.LeftSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = Object, RoleOfTheSLOT = PatternSLOTKind.RightSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 2 },
            });
            // The meta named action takes its value from the term that fills the Action slot.
            Requirement.AddMETAPROPERTY(new Pattern_METAPROPERTY_Info { ATTRIBUTE_As_String = "action", VALUE_As_Pattern_SLOT = Action });
        }

        /// <summary>
        /// Call this after the fixture is changed, because the tree reads the patterns present at
        /// refresh time.
        /// </summary>
        public Indexer NewIndexer()
        {
            // This uses a default configuration; the HPIA tests build their own with UseHPIA set.
            Indexer indexer = new Indexer(Engine, new IndexerConfiguration(Engine));
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            return indexer;
        }
    }
}
