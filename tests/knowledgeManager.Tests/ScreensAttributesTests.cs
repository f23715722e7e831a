/*
 * Sets up pump as having two ACC metadata attributes, colour with the value red and weight with
 * none, then reads them back through the attributes management window's static methods. It renames
 * and retypes colour, saves that row while passing weight among the removed rows, and checks the
 * engine's term and the attributes read again.
 */
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.IMOLAAttributesManagement;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The attributes management edits the engine's ACC metadata terms.
    /// </summary>
    public class ScreensAttributesTests
    {
        [Fact]
        public void AnAttributeRenamedIsFoundInTheEngineAndOneDeletedLeavesItsRelationships()
        {
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
            Term pump = engine.AddTerm("pump", engine.NounType);
            Term colour = engine.AddTerm("colour", engine.NounType);
            Term weight = engine.AddTerm("weight", engine.NounType);
            // The metadata call returns a collection; Single() takes its one relationship, and
            // "red" is appended to it as a value.
            dataStore.Vocabulary.ACC_AppendTermAsValue(dataStore.Vocabulary.ACC_GetOrCreateMetadataRshp(pump, colour, true).Single(), engine.AddTerm("red", engine.NounType));
            dataStore.Vocabulary.ACC_GetOrCreateMetadataRshp(pump, weight, true);

            List<AttributesManagementWindow.AttributeDefinition> rows = AttributesManagementWindow.GetAttributes(dataStore);
            Assert.Equal(new[] { "colour", "weight" }, rows.Select(row => row.Name));
            // The surrounding spaces are expected to be trimmed away, since the engine is later
            // searched for "color".
            rows[0].Name = " color ";
            rows[0].Type = engine.VerbType.Description;
            // The first row is saved, and the second row, weight, is passed as the rows to remove.
            AttributesManagementWindow.SaveAttributes(dataStore, rows.Take(1), rows.Skip(1));

            // The term found as "color" is the same object as colour, so the save renames the
            // existing term rather than creating a new one.
            Assert.Same(colour, engine.Term("color", false, false).Values.Single());
            Assert.Same(engine.VerbType, colour.Kind);
            Assert.Equal(new[] { "color" }, AttributesManagementWindow.GetAttributes(dataStore).Select(row => row.Name));
        }
    }
}
