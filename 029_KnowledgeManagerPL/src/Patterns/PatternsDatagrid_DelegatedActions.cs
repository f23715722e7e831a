using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace KnowledgeManager.PL.Patterns
{
    /// <summary>
    /// The actions a pattern grid or picker hands back to its host (the wizard, link and integrity windows live there).
    /// An action left null is not offered.
    /// </summary>
    public class PatternsDatagrid_DelegatedActions
    {
        public Func<DataStore, bool, DelegateResult> AddPatternDelegate { get; set; }

        public Func<DataStore, Pattern, int?, DialogResult> EditComplexPatternDelegate { get; set; }

        public Action<DataStore, Pattern> ViewPatternLinksDelegate { get; set; }

        public Action<DataStore, Pattern> ShowUsedByPatternsDelegate { get; set; }

        public Action<DataStore, List<Pattern>> OpenCheckIntegrityWindowDelegate { get; set; }

        public Func<DataStore, DelegateResultWPF> IncludePatternsInGroupDelegate { get; set; }

        public Func<DataStore, Pattern_Group, Pattern, int, DelegateResult> EditWeightDelegate { get; set; }

        public Action<DataStore, Pattern> OpenSelectedPatternStep2 { get; set; }
    }
}
