// Stand-in for the Quarinor (SES) server's program: QuarinorServer.exe [--port N] [--config FILE]
// (defaults 16555 and QuarinorServer.conf beside the program); runs until Enter or the end of input.
using System;
using System.IO;
using System.Threading;

namespace QuarinorServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 16555;
            string configuration = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QuarinorServer.conf");

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--config") configuration = args[i + 1];
            }

            using (QuarinorServerHost host = new QuarinorServerHost(port, configuration))
            {
                Console.WriteLine("Quarinor server stand-in on 127.0.0.1:" + host.Port + " answering from " + configuration);

                if (Console.In.ReadLine() == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }

            return 0;
        }
    }
}
