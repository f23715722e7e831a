/*
 * Tests SrlContentConfigurationWindowModel, which holds the artifact-type rows being edited.
 * ReloadCollection fills ConfigurationSource from a table. UpdateRow copies an edited row's flags
 * onto the held row whose ArtifactType matches without regard to case.
 * CreateTableFromCollectionOfRows builds a new table from the held rows in their original order. A
 * null table leaves the held rows in place.
 */
using System.Linq;
using Cake.RepositoryConnectionManager;
using Xunit;
using static Cake.Utilities.SRLConfiguration;

namespace Cake.RepositoryConnectionManager.Tests
{
    public class SrlContentConfigurationWindowModelTests
    {
        /// <summary>
        /// All three flags are set to the same value, so one assert can check that they moved
        /// together. ParseRshps is never set and stays null.
        /// </summary>
        private static ArtifactTypeConfigurationRow AddRow(ArtifactTypeConfigurationDataTable table, string type, bool value)
        {
            var row = table.NewArtifactTypeConfigurationRow();
            row.ArtifactType = type;
            row.AsArtifact = value;
            row.Indexable = value;
            row.QualityUnit = value;
            table.AddArtifactTypeConfigurationRow(row);
            return row;
        }

        [Fact]
        public void EditedTypeIsMatchedWithoutCaseAndWrittenBack()
        {
            var loaded = new ArtifactTypeConfigurationDataTable();
            AddRow(loaded, "Requirement", false);
            AddRow(loaded, "Document", false);
            var model = new SrlContentConfigurationWindowModel();
            model.ReloadCollection(loaded);

            // The edited row comes from a separate table and spells the type in upper case. It
            // still updates "Requirement", and the saved name keeps the loaded spelling, so
            // matching does not rename the row.
            model.UpdateRow(AddRow(new ArtifactTypeConfigurationDataTable(), "REQUIREMENT", true));
            var saved = model.CreateTableFromCollectionOfRows();

            Assert.Equal(new[] { "Requirement", "Document" }, saved.Select(r => r.ArtifactType).ToArray());
            var requirement = saved.First();
            Assert.True(requirement.AsArtifact && requirement.Indexable && requirement.QualityUnit);
            // ParseRshps was never set on either row and is still null after the update and the
            // rebuild.
            Assert.True(requirement.IsParseRshpsNull());
            // "Document" was not edited and keeps its false flags.
            Assert.False(saved.Last().Indexable);
        }

        [Fact]
        public void NullTableKeepsTheRows()
        {
            var loaded = new ArtifactTypeConfigurationDataTable();
            AddRow(loaded, "Requirement", true);
            var model = new SrlContentConfigurationWindowModel();
            model.ReloadCollection(loaded);

            // A null table is ignored, so the one loaded row is still held.
            model.ReloadCollection(null);

            Assert.Single(model.ConfigurationSource);
        }
    }
}
