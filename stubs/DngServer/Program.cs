// Stand-in for the requirements server's program: DngServer.exe [--port N] [--config FILE]
// (defaults 16560 and dngserver.json beside the program); runs until Enter or the end of input.
using System;
using System.IO;
using System.Threading;

namespace DngServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 16560;
            string configuration = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dngserver.json");

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--config") configuration = args[i + 1];
            }

            using (DngServerHost host = new DngServerHost(port, configuration))
            {
                Console.WriteLine("Requirements server stand-in on " + host.BaseUrl + " answering from " + configuration);

                if (Console.In.ReadLine() == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }

            return 0;
        }
    }
}
