/*
 * Four outcome codes with explicit values 0 to 3, starting at Failure.
 */
namespace Ralleno.NET.Core.CrawlerOLD {
    public enum ProcessResult {
        Failure = 0,
        Success = 1,
        DeleteJustThis = 2,
        DeleteAll = 3
    }
}
