// Stand-in for OSLC4Net's configuration-management resources: the kinds of configuration context (baselines,
// streams, change sets; local or global) that a DOORS Next project is read in.
using OSLC4Net.Core.Model;

namespace OSLC4Net.Client.Oslc.Resources
{
    public class Baseline : AbstractResource
    {
    }

    public class GlobalBaseline : AbstractResource
    {
    }

    public class Stream : AbstractResource
    {
    }

    public class GlobalStream : AbstractResource
    {
    }

    public class ChangeSet : AbstractResource
    {
    }
}
