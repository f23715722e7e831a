using System;
using System.Collections.Generic;
using Cake.Engine;

namespace Cake.RBS.PL.RBS.Tasks
{
    /// <summary>
    /// A run of a rule: the rule, when it started and ended, and what came of it (its result, or why it did not run).
    /// The runs of the session are kept in Ran, the latest last.
    /// </summary>
    public class RBSTask
    {
        private static readonly List<RBSTask> ran = new List<RBSTask>();

        public RBSTask(RBS_Rule rule)
        {
            Rule = rule;
            Started = DateTime.Now;
            lock (ran)
            {
                ran.Add(this);
            }
        }

        public static IList<RBSTask> Ran
        {
            get
            {
                lock (ran)
                {
                    return ran.ToArray();
                }
            }
        }

        public RBS_Rule Rule { get; private set; }

        public DateTime Started { get; private set; }

        public DateTime? Finished { get; private set; }

        public bool Succeeded { get; private set; }

        public string Outcome { get; private set; }

        public void Finish(bool succeeded, string outcome)
        {
            Finished = DateTime.Now;
            Succeeded = succeeded;
            Outcome = outcome;
        }
    }
}
