// Stand-in for the external programs the client starts, built twice: the maker's ABC4000 program that
// loc.StartAbc4000 starts (abc4000/abc4000.exe) and the updater ALLETROUpdate.exe (update/):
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
