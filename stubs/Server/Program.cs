// Stands in for the game's REST server and the NTP time server: starts both on this machine.
// Options: --port <n> (REST, default 8080), --ntp-port <n> (default 123),
//          --time <UTC time> (the NTP clock starts there), --data <dir> (default ./serverdata).
using System;
using System.Globalization;
using System.IO;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = 8080;
        int ntpPort = 123;
        DateTime? startTime = null;
        string dataDir = "serverdata";

        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--ntp-port": ntpPort = int.Parse(args[i + 1]); break;
                case "--time": startTime = DateTime.Parse(args[i + 1], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal); break;
                case "--data": dataDir = args[i + 1]; break;
                default: throw new ArgumentException("unknown option " + args[i]);
            }
        }

        var rest = new RestServer(port, dataDir, Path.Combine(AppContext.BaseDirectory, "coupons.txt"));
        var ntp = new NtpServer(ntpPort, startTime);
        rest.Start();
        ntp.Start();
        Console.WriteLine("REST on http://127.0.0.1:" + port + "/, data in " + Path.GetFullPath(dataDir));
        Console.WriteLine("NTP on 127.0.0.1 UDP " + ntpPort + ", clock " + ntp.Now.ToString("o"));

        var stop = new ManualResetEvent(false);
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
        stop.WaitOne();

        ntp.Stop();
        rest.Stop();
    }
}
