// Stand-in for xsp4's command line: AspNetHost.exe --root DIR [--port 8080] [--address 127.0.0.1];
// serves the application folder at "/" until Enter or, with no input, until stopped.
using System;
using System.IO;
using System.Threading;
using System.Web.Hosting;

namespace AspNetHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string root = Directory.GetCurrentDirectory();
            string address = "127.0.0.1";
            int port = 8080;

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--root") root = Path.GetFullPath(args[i + 1]);
                else if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--address") address = args[i + 1];
            }

            // ASP.NET loads the host class in the application's own domain, which looks in bin/.
            string bin = Path.Combine(root, "bin");
            Directory.CreateDirectory(bin);
            File.Copy(typeof(Program).Assembly.Location, Path.Combine(bin, Path.GetFileName(typeof(Program).Assembly.Location)), true);

            ApplicationDomainHost host = (ApplicationDomainHost)ApplicationHost.CreateApplicationHost(typeof(ApplicationDomainHost), "/", root);
            string prefix = string.Format("http://{0}:{1}/", address, port);
            host.Start(prefix);
            Console.WriteLine("Serving " + root + " at " + prefix);

            if (Console.In.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }

            host.Stop();
            return 0;
        }
    }
}
