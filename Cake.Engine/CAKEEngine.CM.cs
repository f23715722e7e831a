using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// What each ontology baseline froze, by baseline code: an engine holding the knowledge as it stood.
        /// </summary>
        private readonly Dictionary<int, CAKEEngine> baselineContents = new Dictionary<int, CAKEEngine>();

        /// <summary>
        /// The baseline whose knowledge this engine was filled with (CM_PrepareEngineFromBaselineId); null otherwise.
        /// </summary>
        public Ontology_Baseline CM_SourceBaseline { get; private set; }

        /// <summary>
        /// Creates an ontology baseline of the engine as it stands now (its word types, semantics, terms, relations
        /// and patterns), made by the user with the comments as its identifier (or "Baseline N" without comments).
        /// The baseline, with the knowledge it froze, is written to the engine's repository at once when it has the
        /// schema (else with the engine's next save). The baseline's code comes back in BaselineId. With
        /// IncludeMetrics the sizes of the frozen knowledge are counted and written to the engine's log, timed apart
        /// in MetricsTimer. Light versions are not kept by this engine, so ResetLightVersions changes nothing.
        /// </summary>
        public bool CM_CreateBaseline(string UserName, string Comments, bool IncludeMetrics, bool ResetLightVersions, ref Stopwatch TotalTimer, ref Stopwatch MetricsTimer, ref int BaselineId, ref string ErrorMessage)
        {
            TotalTimer = TotalTimer ?? new Stopwatch();
            TotalTimer.Start();
            CAKEEngine contents = new CAKEEngine();
            contents.TakeKnowledgeFrom(this, 0);
            int code = NextCode();
            string identifier = string.IsNullOrWhiteSpace(Comments) ? string.Format("Baseline {0}", Baselines.Count + 1) : Comments.Trim();
            Ontology_Baseline baseline = new Ontology_Baseline(this, code, identifier, DateTime.Now, UserName, string.Empty, BaselineType.ONTOLOGY_BASELINE);
            Baselines.Add(code, baseline);
            baselineContents[code] = contents;
            SaveBaselines();
            if (IncludeMetrics)
            {
                MetricsTimer = MetricsTimer ?? new Stopwatch();
                MetricsTimer.Start();
                if (Log)
                {
                    GenericLog.GetInstance().WriteEntry(string.Format("Baseline {0}: {1} terms, {2} word types, {3} semantics, {4} relationships, {5} patterns",
                        code, contents.Terms.Count, contents.Term_Tags.Count, contents.Semantics.Count, contents.DomainArtifact.RSHPs.Count, contents.Patterns.Count));
                }
                MetricsTimer.Stop();
            }
            BaselineId = code;
            TotalTimer.Stop();
            return true;
        }

        /// <summary>
        /// Fills the engine to compare with (a new one when null) with the knowledge the baseline froze (read from the
        /// repository for a baseline loaded with the engine). False with the reason when the engine has no such baseline.
        /// </summary>
        public bool CM_PrepareEngineFromBaselineId(int BaselineId, ref CAKEEngine CMEngine, ref string ErrorMessage)
        {
            CAKEEngine contents = BaselineContents(BaselineId);
            if (contents == null)
            {
                ErrorMessage = string.Format("There is no baseline {0}.", BaselineId);
                return false;
            }
            CMEngine = CMEngine ?? new CAKEEngine();
            CMEngine.TakeKnowledgeFrom(contents, 0);
            CMEngine.CM_SourceBaseline = Baselines[BaselineId];
            return true;
        }

        /// <summary>
        /// The differences between this engine and the one it is compared with (another repository, or a baseline
        /// prepared with CM_PrepareEngineFromBaselineId): the domain's relationships between terms this engine added,
        /// removed or changed (same sides, another type), and the terms both hold whose word type or clusters
        /// changed. Terms and relationships are matched by name. The three further arguments the callers pass as
        /// null are not used.
        /// </summary>
        public bool CM_GetDifferencesForCAKEElements(CAKEEngine CMEngine, Ontology_Baseline Baseline, object TermsFilter, object ElementsFilter, ref ChangesOnCMElements Changes, ref string ErrorMessage, object Progress)
        {
            if (CMEngine == null)
            {
                ErrorMessage = "No engine to compare with.";
                return false;
            }
            Changes = Changes ?? new ChangesOnCMElements(Baseline);

            foreach (Term term in Terms.Values)
            {
                Term other = CMEngine.Terms.Values.FirstOrDefault(t => string.Equals(t.Name, term.Name, StringComparison.OrdinalIgnoreCase)
                    && (t.Language == null || term.Language == null || t.Language.JC == term.Language.JC));
                if (other != null && (!SameName(KindName(term), KindName(other)) || !ClusterNames(term).SetEquals(ClusterNames(other))))
                {
                    Changes.ModifiedTerms[term] = new ModifiedCMElement(term, other);
                }
            }

            List<RSHP> current = LiveDomainRshps(this);
            List<RSHP> compared = LiveDomainRshps(CMEngine);
            foreach (RSHP rshp in current)
            {
                RSHP same = compared.FirstOrDefault(r => SameSides(r, rshp));
                if (same == null)
                {
                    Changes.SCM_AddedRSHPs.Add(rshp);
                }
                else if (!SameName(same.Kind.Name, rshp.Kind.Name))
                {
                    Changes.SCM_ModifiedRSHPs.Add(new ModifiedCMElement(rshp, same));
                }
            }
            foreach (RSHP rshp in compared.Where(r => !current.Any(c => SameSides(c, r))))
            {
                Changes.SCM_RemovedRSHPs.Add(rshp);
            }
            return true;
        }

        private static List<RSHP> LiveDomainRshps(CAKEEngine Engine)
        {
            return Engine.DomainArtifact.RSHPs.Where(r => r.Kind != null && r.State != CAKEElementState.Deleted && r.State != CAKEElementState.REMOVED
                && SideName(r, 1) != null && SideName(r, 2) != null).ToList();
        }

        private static bool SameSides(RSHP One, RSHP Other)
        {
            return SameName(SideName(One, 1), SideName(Other, 1)) && SameName(SideName(One, 2), SideName(Other, 2));
        }

        private static string SideName(RSHP Rshp, byte ConceptOrder)
        {
            KE side = Rshp.KEs.FirstOrDefault(ke => ke.Concept_order == ConceptOrder && ke.Term != null);
            return side != null ? side.Term.Name : null;
        }

        private static string KindName(Term Term)
        {
            return Term.Kind != null ? Term.Kind.Description : null;
        }

        private static HashSet<string> ClusterNames(Term Term)
        {
            return new HashSet<string>((Term.Clusters ?? new HashSet<SemanticItem>()).Select(c => c.Name), StringComparer.OrdinalIgnoreCase);
        }

        private static bool SameName(string One, string Other)
        {
            return string.Equals(One, Other, StringComparison.OrdinalIgnoreCase);
        }
    }
}
