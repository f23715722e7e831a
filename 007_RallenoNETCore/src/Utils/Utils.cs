using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ralleno.NET.Core.Utils
{
    /// <summary>
    /// Machine and size helpers of the crawler programs.
    /// </summary>
    public static class Utils
    {
        private static readonly string[] sizeSuffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB" };

        /// <summary>
        /// The IPv4 address the services listen on: the "LocalIPv4" application setting when it is
        /// set, otherwise the first IPv4 address of a network interface that is up and not the
        /// loopback. Empty when there is none.
        /// </summary>
        public static string GetLocalIPv4()
        {
            string configured = ConfigurationManager.AppSettings["LocalIPv4"];
            if (!string.IsNullOrEmpty(configured))
            {
                return configured;
            }

            var address = NetworkInterface.GetAllNetworkInterfaces()
                .Where(networkInterface => networkInterface.OperationalStatus == OperationalStatus.Up && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(networkInterface => networkInterface.GetIPProperties().UnicastAddresses)
                .Select(unicast => unicast.Address)
                .FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork);

            return address != null ? address.ToString() : string.Empty;
        }

        /// <summary>
        /// A byte count written with its unit, e.g. 1536 with one decimal place is "1.5 KB".
        /// </summary>
        public static string SizeSuffix(long value, int decimalPlaces)
        {
            if (value < 0)
            {
                return "-" + SizeSuffix(-value, decimalPlaces);
            }

            int magnitude = 0;
            decimal adjustedSize = value;
            while (adjustedSize >= 1024 && magnitude < sizeSuffixes.Length - 1)
            {
                adjustedSize /= 1024;
                magnitude++;
            }

            return string.Format("{0} {1}", Math.Round(adjustedSize, decimalPlaces).ToString("N" + decimalPlaces), sizeSuffixes[magnitude]);
        }

        /// <summary>
        /// The size in bytes of an object graph, measured by serializing it.
        /// </summary>
        public static long SizeOf(object value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return stream.Length;
            }
        }
    }
}
