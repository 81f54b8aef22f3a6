// Stand-in for the updater ALLETROUpdate.exe that AutoUpdate and the tray's 在线升级 start (update/ALLETROUpdate.exe):
// prints the arguments it got and writes them to args.txt beside itself.
using System;
using System.IO;

namespace StandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string text = string.Join(Environment.NewLine, args);
            Console.WriteLine(text);
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "args.txt"), text + Environment.NewLine);
        }
    }
}
