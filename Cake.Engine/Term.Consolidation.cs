using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// Consolidates the term: it gets a master code (MC) when it has none, one above the highest of its language's
        /// terms, so no two consolidated terms of a language share one.
        /// </summary>
        public void Consolidate()
        {
            if (MC == 0 && Engine != null)
            {
                MC = Engine.Terms.Values.Where(t => t.Language == Language).Select(t => t.MC).DefaultIfEmpty(0).Max() + 1;
            }
            IsConsolidated = true;
        }

        /// <summary>
        /// Adds the table's attributes (one a line: tag, a tab, value) to the term's container as metaproperties,
        /// leaving out lines without a tag. Hands back those added: term, language, tag, value.
        /// </summary>
        public List<Tuple<string, string, string, string>> AddZALDATIXProperties(string formattedTable)
        {
            List<Tuple<string, string, string, string>> added = new List<Tuple<string, string, string, string>>();
            bool error = false;
            Artifact container = Engine.GetOrCreateContainerFromTermInsideOfLanguageContainer(this, true, true, ref error);
            if (container == null || string.IsNullOrEmpty(formattedTable))
            {
                return added;
            }
            foreach (string line in formattedTable.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] cells = line.Split('\t');
                if (string.IsNullOrWhiteSpace(cells[0]))
                {
                    continue;
                }
                string value = cells.Length > 1 ? cells[1].Trim() : string.Empty;
                Meta meta = new Meta(container, true, 0);
                meta.TagAsString = cells[0].Trim();
                meta.ValueAsString = value;
                added.Add(Tuple.Create(NormalizedName, Language != null ? Language.WordLanguage : string.Empty, meta.TagAsString, value));
            }
            return added;
        }
    }
}
