// Stand-in for the trading server (not part of the product): the console entry.
// Usage: dotnet run --project stubs/TradeServer -- <port> [minutes]
// TCP on 127.0.0.1:<port>, HTTP on 127.0.0.1:<port+1>; stops after [minutes] (default 60) or Ctrl+C.
using System;
using System.Threading;

namespace TradeServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.WriteLine("usage: TradeServer <port> [minutes]");
                return 1;
            }
            int minutes;
            if (args.Length < 2 || !int.TryParse(args[1], out minutes))
            {
                minutes = 60;
            }

            StandInServer server = new StandInServer(port);
            server.Start();
            using (ManualResetEvent stop = new ManualResetEvent(false))
            {
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stop.Set();
                };
                stop.WaitOne(TimeSpan.FromMinutes(minutes));
            }
            server.Stop();
            return 0;
        }
    }
}
