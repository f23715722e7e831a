using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Ralleno.NET.Tests
{
    /// <summary>
    /// The crawler's and the client agent's services both listen on port 8848, and their test assemblies may run
    /// side by side: a test holds port 8849 while its service runs, so they take turns.
    /// </summary>
    public static class PortTurn
    {
        public static TcpListener Take()
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (true)
            {
                TcpListener turn = new TcpListener(IPAddress.Loopback, 8849);
                try
                {
                    turn.Start();
                    return turn;
                }
                catch (SocketException) when (watch.Elapsed < TimeSpan.FromMinutes(2))
                {
                    Thread.Sleep(200);
                }
            }
        }
    }
}
