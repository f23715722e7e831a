using System.Collections.Generic;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The pattern metaproperties screen's edit of a multiple selection: its editor is prefilled with the attribute or
    /// value text only when every selected metaproperty has the same one.
    /// </summary>
    public class PatternMetapropertiesTests
    {
        [Fact]
        public void ASelectionPrefillsOnlyTheTextAllItsMetapropertiesShare()
        {
            SessionEngine engine = new SessionEngine();
            List<Formalization> selected = new List<Formalization>
            {
                new Formalization(engine, 1, null, null, null) { Attribute_As_String = "owner", Value_As_String = "pump" },
                new Formalization(engine, 2, null, null, null) { Attribute_As_String = "owner", Value_As_String = "valve" },
            };
            MetapropertiesRepository metaproperties = new MetapropertiesRepository();

            Assert.Equal("owner", metaproperties.MetapropertiesNamesSelectedAllEquals(selected, true));
            Assert.Null(metaproperties.MetapropertiesNamesSelectedAllEquals(selected, false));
        }
    }
}
