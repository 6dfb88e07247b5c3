// Stand-in for the trading terminal, which can't be had here: it plays the terminal and its chart
// scripts and nothing more. It reads one command a line from standard input and calls
// MetaTrader.Export:
//   init <handle> <symbol> <digits> <spread> <point>
//   tick <handle> <bid> <server time, seconds since 1970-01-01>
//   space <handle>
//   deinit <handle>
// At the end of input it deinits each chart still open, as the terminal does when it closes, and
// returns once the library's UI thread has ended.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using MetaTrader;

namespace Terminal
{
    static class Program
    {
        static void Main()
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            List<IntPtr> charts = new List<IntPtr>();
            String line;

            while ((line = Console.ReadLine()) != null)
            {
                String[] a = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (a.Length < 2) continue;
                IntPtr handle = new IntPtr(Int64.Parse(a[1], c));

                switch (a[0])
                {
                    case "init":
                        if (!charts.Contains(handle)) charts.Add(handle);
                        Export.Init(handle, a[2], Int32.Parse(a[3], c), Int32.Parse(a[4], c), Double.Parse(a[5], c));
                        break;
                    case "tick":
                        Export.Tick(handle, Double.Parse(a[2], c), Int32.Parse(a[3], c));
                        break;
                    case "space":
                        Export.Space(handle);
                        break;
                    case "deinit":
                        charts.Remove(handle);
                        Export.Deinit(handle);
                        break;
                    default:
                        Console.Error.WriteLine("unknown command: " + line);
                        break;
                }
            }

            Thread ui = Global.Thread;
            foreach (IntPtr handle in charts)
                Export.Deinit(handle);
            if (ui != null) ui.Join();
        }
    }
}
