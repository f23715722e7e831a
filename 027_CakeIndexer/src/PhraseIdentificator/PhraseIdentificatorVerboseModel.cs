using System.Collections.Generic;

namespace Cake.Indexer.PhraseIdentificator
{
    /// <summary>
    /// The verbose output of one run of the phrase identificator.
    /// </summary>
    public class PhraseIdentificatorVerboseModel
    {
        public PhraseIdentificatorVerboseModel()
        {
            Items = new List<PhraseIdentificatorVerboseItem>();
        }

        public List<PhraseIdentificatorVerboseItem> Items { get; private set; }

        public void AppendItem(PhraseIdentificatorVerboseItem Item)
        {
            if (Item != null)
            {
                Items.Add(Item);
            }
        }
    }
}
