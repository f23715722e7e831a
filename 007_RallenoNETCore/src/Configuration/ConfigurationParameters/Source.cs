/*
 * Declares Source, an enum with exactly two values, SERVICE and FILE, whose implicit numbers are 0
 * and 1.
 */
using Newtonsoft.Json;
using Ralleno.NET.Core.DataModel;
using Ralleno.NET.Core.Drivers;
using Ralleno.NET.Core.Utils;
using System.Security.Cryptography;
using Quarinor.Licensing;
using Quarinor.Licensing.Server;
using Ralleno.NET.Core.CAKE;
using Ralleno.NET.Core.CrawlerOLD;

namespace Ralleno.NET.Core.Configuration.ConfigurationParameters
{
    public enum Source { SERVICE, FILE }
}
