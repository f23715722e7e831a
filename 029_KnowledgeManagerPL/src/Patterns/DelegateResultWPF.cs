using System.Collections.Generic;
using Cake.Engine;

namespace KnowledgeManager.PL.Patterns
{
    /// <summary>
    /// What a host's WPF picker answered: its dialog result and the patterns picked.
    /// </summary>
    public class DelegateResultWPF
    {
        public bool? DialogResult { get; set; }

        public List<Pattern> SelectedPatterns { get; set; }
    }
}
