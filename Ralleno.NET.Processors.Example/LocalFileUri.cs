using System;
using Ralleno.NET.Core.CrawlerOLD;

namespace Ralleno.NET.Processors.Example
{
    /// <summary>
    /// Address of a local file (file:///path, or a plain path).
    /// </summary>
    public class LocalFileUri : KUri
    {
        public string Path
        {
            get
            {
                Uri uri;
                return Uri.TryCreate(Task.Uri, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath : Task.Uri;
            }
        }
    }
}
