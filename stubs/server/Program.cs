// Stand-in for the portal's servers (pages, SOA API, token checks, clock, notices, logs, images,
// downloads, update check, IP lookup): see ServerHost.
// Usage: AlletroServer.exe [port=8700] [pagesDir] [dataFile] [pfxFile]
using System;
using System.Threading;

namespace AlletroServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8700;
            var host = new ServerHost(port, Arg(args, 1), Arg(args, 2), Arg(args, 3));
            host.Start();
            Console.WriteLine("AlletroServer listening on port " + host.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        private static string Arg(string[] args, int i)
        {
            return args.Length > i ? args[i] : null;
        }
    }
}
