/*
 * Test processor that takes the text before the first colon of the address as the name of the
 * result to give back.
 */
using System;
using Ralleno.NET.Core.CrawlerOLD;

namespace Ralleno.NET.Core.Tests
{
    /// <summary>
    /// Test processor: the address's scheme names the result ("throw:" throws its text).
    /// </summary>
    public class RuleProcessor : RallenoProccesor
    {
        public RuleProcessor(string config)
        {
        }

        public override Type GetUriType()
        {
            return typeof(RuleUri);
        }

        public override ProcessResult Process(KUri uri, CrawlerThread thread)
        {
            // Splits at the first colon only, so "throw:boom" gives throw and boom. An address
            // without a colon, or with any other prefix such as ok, falls to Success.
            string[] parts = uri.ToString().Split(new[] { ':' }, 2);
            switch (parts[0])
            {
                case "throw": throw new InvalidOperationException(parts[1]);
                case "fail": return ProcessResult.Failure;
                case "delete-this": return ProcessResult.DeleteJustThis;
                case "delete-all": return ProcessResult.DeleteAll;
                default: return ProcessResult.Success;
            }
        }
    }
}
