/*
 * KUri subclass with no members of its own, returned by RuleProcessor.GetUriType.
 */
using Ralleno.NET.Core.CrawlerOLD;

namespace Ralleno.NET.Core.Tests
{
    public class RuleUri : KUri
    {
    }
}
