// Stand-in for the requirements tools' servers' program: RmsToolServer.exe [--port N] [--config FILE]
// (defaults 36677 and rmstoolserver.txt beside the program); runs until Enter or the end of input.
using System;
using System.IO;
using System.Threading;

namespace RmsToolServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 36677;
            string configuration = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rmstoolserver.txt");

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--config") configuration = args[i + 1];
            }

            using (RmsToolServerHost host = new RmsToolServerHost(port, configuration))
            {
                Console.WriteLine("DOORS and Integrity server stand-in on 127.0.0.1:" + host.Port + " answering from " + configuration);

                if (Console.In.ReadLine() == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }

            return 0;
        }
    }
}
