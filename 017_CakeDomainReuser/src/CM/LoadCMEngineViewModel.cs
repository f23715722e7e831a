using System.Diagnostics;
using Cake.Engine;

namespace Cake.DomainReuser.CM
{
    /// <summary>
    /// What the background load of a baseline's engine works on and hands back: the baseline chosen, the engine
    /// prepared from it, whether that worked (the error when not) and how long it took.
    /// </summary>
    public class LoadCMEngineViewModel
    {
        public Ontology_Baseline SelectedBaseline { get; set; }

        public CAKEEngine CMEngine { get; set; }

        public Stopwatch Timer { get; set; }

        public bool Success { get; set; }

        public string ErrorMessage { get; set; }
    }
}
