using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// The host does the engine's part: it registers the scenes, loads the first one, runs frames at
/// about 30 a second and reads commands from standard input (see README). End of input quits.
/// </summary>
public static class Program
{
    private const double FRAME_SECONDS = 1d / 30d;

    public static int Main()
    {
        BlockingCollection<string> commands = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                commands.Add(line);
            }
            commands.Add("quit");
        });
        reader.IsBackground = true;

        HostDriver.Start();
        reader.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double waitUntil = 0d;
        while (!Application.QuitRequested)
        {
            double frameStart = clock.Elapsed.TotalSeconds;
            EngineLoop.RunFrame();

            string command;
            if (clock.Elapsed.TotalSeconds >= waitUntil && commands.TryTake(out command))
            {
                waitUntil = clock.Elapsed.TotalSeconds + Execute(command);
            }

            double rest = FRAME_SECONDS - (clock.Elapsed.TotalSeconds - frameStart);
            if (rest > 0d)
            {
                Thread.Sleep(TimeSpan.FromSeconds(rest));
            }
        }
        return 0;
    }

    /// <summary>
    /// Runs one command and returns the seconds the frames run on before the next one.
    /// </summary>
    private static double Execute(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return 0d;
        }

        switch (words[0])
        {
            case "wait":
                return words.Length > 1 ? double.Parse(words[1], CultureInfo.InvariantCulture) : 1d;
            case "tap":
                int index = words.Length > 2 ? int.Parse(words[2], CultureInfo.InvariantCulture) : 1;
                Console.WriteLine(HostDriver.Tap(words[1], index) ? $"tapped {words[1]}" : $"no button {words[1]}");
                return 0d;
            case "back":
                HostDriver.Back();
                return 0d;
            case "show":
                Console.Write(HostDriver.Show());
                return 0d;
            case "quit":
                HostDriver.Quit();
                return 0d;
            default:
                Console.WriteLine($"unknown command: {words[0]}");
                return 0d;
        }
    }
}
