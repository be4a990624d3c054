// The headless start: the scenes the engine would load, built in code, and the frame loop with typed
// commands. Program reads the commands from standard input, one per line, and prints what they print.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "Splash", args.Length > 1 ? int.Parse(args[1]) : 1);
        string line;
        while (!Host.Stopped && (line = Console.ReadLine()) != null)
            Console.Out.Write(Host.Execute(line));
        Host.Quit();
        return 0;
    }
}
