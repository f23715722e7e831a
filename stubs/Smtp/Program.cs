// Stand-in for an SMTP server: start with "SmtpStandIn [port] [mail folder]" (defaults 2525, ./mail).
namespace SmtpStandIn
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 2525;
            var directory = args.Length > 1 ? args[1] : Path.Combine(Directory.GetCurrentDirectory(), "mail");

            using var cancellation = new CancellationTokenSource();
            Console.CancelKeyPress += (_, e) => { e.Cancel = true; cancellation.Cancel(); };
            AppDomain.CurrentDomain.ProcessExit += (_, _) => cancellation.Cancel();

            using var server = new SmtpServer(port, directory);
            server.MessageStored += path => Console.WriteLine($"Message stored: {path}");
            server.Start();
            Console.WriteLine($"SMTP stand-in listening on 127.0.0.1:{server.Port}, storing mail in {Path.GetFullPath(directory)}");
            await server.RunAsync(cancellation.Token);
        }
    }
}
