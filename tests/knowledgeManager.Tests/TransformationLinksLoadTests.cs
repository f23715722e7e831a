using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation;
using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks;
using Cake.DomainReuser.InverseIndexer.PL.PatternSlotLiked;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The links editor reading a transformation's stored slot links back (LoadStructuresFromMetas: the links grouped
    /// by target pattern, then by source pattern, as the editor and the links-of-a-pattern view show them).
    /// </summary>
    public class TransformationLinksLoadTests
    {
        private int code = 9500;

        [Fact]
        public void ModelGenerationLinksAreReadBackWithTheirInputValues()
        {
            SessionEngine engine = new SessionEngine();
            Pattern alarm = engine.AddPattern("<noun> shall alarm within <number> s");
            Pattern_SLOT component = alarm.AddSLOT(new Pattern_SLOT(engine, ++code) { TermTagRestriction = engine.NounType });
            alarm.AddSLOT(new Pattern_SLOT(engine, ++code) { NameRestriction = "shall alarm within" });
            Pattern_SLOT seconds = alarm.AddSLOT(new Pattern_SLOT(engine, ++code) { TermTagRestriction = engine.NumberType });
            alarm.AddSLOT(new Pattern_SLOT(engine, ++code) { NameRestriction = "s" });
            Artifact transformation = new Artifact(engine, "alarms", engine.ModelGenerationArtifactType, null, null, null, false, null, false, null, null, null, null, null, (string)null);
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            SlotLinkedInformation[] stored = { new SlotLinkedInformation(alarm, "pump", component, new List<int> { component.InternalCode }), new SlotLinkedInformation(alarm, "5", seconds, new List<int> { seconds.InternalCode }) };
            foreach (SlotLinkedInformation slotLink in stored)
            {
                ManagmentPatternsLinksUserControl.CreateComplexMetaFromSlotLinkedInformation(dataStore, ref transformation, slotLink);
            }
            Dictionary<Pattern, Dictionary<Pattern, Link>> links = new Dictionary<Pattern, Dictionary<Pattern, Link>>();
            Dictionary<string, Tuple<StringBuilder, List<List<Meta>>>> log = new Dictionary<string, Tuple<StringBuilder, List<List<Meta>>>>();

            ManagmentPatternsLinksUserControl.LoadStructuresFromMetas(dataStore, ref transformation, null, engine, engine, ref links, null, ref log);

            // A model generation link has no source pattern: it is kept under its target pattern on both levels.
            Link link = links[alarm][alarm];
            Assert.Equal(stored.Select(slotLink => slotLink.ToString()).OrderBy(text => text), link.LinksPatternSlot.Select(slotLink => slotLink.ToString()).OrderBy(text => text));
            Assert.All(link.LinksPatternSlot, slotLink => Assert.Same(link, slotLink.Link));
            Assert.Equal(2, link.Metas.Count);
        }
    }
}
