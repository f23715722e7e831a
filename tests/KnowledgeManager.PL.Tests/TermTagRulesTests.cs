/*
 * Checks the term tag rules in TermTagsRepository and on Term_Tag itself. These are unique names
 * and codes, no tag placed below its own child, deletion guards, and name filtering. The ref
 * invalid argument returns the tag that blocks a change, or null when none does.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class TermTagRulesTests
    {
        [Fact]
        public void ATagNameOrCodeAnotherTagHoldsIsRefused()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            Term_Tag device = engine.AddTerm_Tag("Device", engine.NounType, 102);
            TermTagsRepository tags = new DataStore(engine, null).TermTags;
            Term_Tag invalid = null;

            // "component" differs from "Component" only in case and is refused. invalid returns
            // the tag that holds the name.
            Assert.False(tags.ValidateTermTag(device, "component", engine.NounType, 102, 0, 0, 0, 0, ref invalid));
            Assert.Same(component, invalid);
            // Code 101 belongs to Component, so it is refused. Device keeping its own code 102
            // passes and resets invalid to null.
            Assert.False(tags.ValidateTermTag(device, "Apparatus", engine.NounType, 101, 0, 0, 0, 0, ref invalid));
            Assert.Same(component, invalid);
            Assert.True(tags.ValidateTermTag(device, "Apparatus", engine.NounType, 102, 0, 0, 0, 0, ref invalid));
            Assert.Null(invalid);
        }

        [Fact]
        public void ATagCannotHangBelowItself()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            Term_Tag part = engine.AddTerm_Tag("Part", component, 102);
            Term_Tag invalid = null;

            // Part hangs below Component, so making Part the parent would form a loop. The update
            // is refused, Part is returned as the blocker, and the parent stays the noun type.
            Assert.False(new DataStore(engine, null).TermTags.UpdateTermTag(component, "Component", part, 101, 0, 0, 0, 0, false, false, null, ref invalid));
            Assert.Same(part, invalid);
            Assert.Same(engine.NounType, component.Parent);
        }

        [Fact]
        public void NativeTagsAndTagsInUseAreNotDeleted()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            Term_Tag empty = engine.AddTerm_Tag("Empty", engine.NounType, 102);
            engine.AddTerm("valve", component);

            // The built-in noun type can't be deleted, and neither can a tag a term uses. The
            // empty tag is deleted and can no longer be found by its code.
            Assert.False(engine.NounType.Delete());
            Assert.False(component.Delete());
            Assert.True(empty.Delete());
            Assert.Null(engine.Term_TagFromCode(empty.InternalCode));
        }

        [Fact]
        public void TheTagListFiltersByName()
        {
            SessionEngine engine = new SessionEngine();
            engine.AddTerm_Tag("Component", engine.NounType, 101);
            // The lower-case partial filter "compo" still finds "Component".
            Rules_FamiliesDataSet.TermTagsDataTable table = new DataStore(engine, null).TermTags.GetTermTagsForDataGridView("compo", false, false);

            Assert.Equal(1, table.Rows.Count);
            Assert.Equal("Component", ((Rules_FamiliesDataSet.TermTagsRow)table.Rows[0]).TermTag.Description);
        }
    }
}
