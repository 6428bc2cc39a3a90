// Stand-in for the trading servers (interactive order server and broadcast market-data server),
// which can't be had here. Entry point:
//   TradingServer.exe [settings.xml] [interactivePort broadcastPort]
// Without a settings path it reads Data/server.xml beside the exe; ports given here override the
// settings (0 = any free port). Lines on standard input are exchange commands (see Server.Command);
// when standard input is closed or absent the server just keeps running.
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace TradingServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string settings = args.FirstOrDefault(a => !a.All(char.IsDigit))
                ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "server.xml");
            int[] ports = args.Where(a => a.All(char.IsDigit)).Select(int.Parse).ToArray();
            Server server = new Server(settings, ports.Length > 0 ? ports[0] : -1, ports.Length > 1 ? ports[1] : -1);
            server.Start();
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                try
                {
                    server.Command(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine("command failed: " + e.Message);
                }
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
