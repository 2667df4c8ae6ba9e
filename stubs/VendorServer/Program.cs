// Stand-in for the vendor's update and data server, which can't be had here.
// mono VendorServer.exe <port> <folder> serves http://127.0.0.1:<port>/ until the process ends.
using System;
using System.Threading;

namespace VendorServer
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: mono VendorServer.exe <port> <folder>");
                Environment.Exit(1);
            }
            VendorServer server = new VendorServer(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("listening on " + server.Prefix + ", folder " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
