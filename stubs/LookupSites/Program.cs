// Starts the lookup-sites stand-in server: LookupSites.exe PORT DATAFILE
using System;
using System.Threading;

namespace LookupSites
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            new LookupSitesServer(args[1]).Start(int.Parse(args[0]));
            Console.WriteLine("Lookup sites stand-in listening on port " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
