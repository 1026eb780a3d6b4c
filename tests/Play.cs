// Drives the example's scenes through the engine stand-in, as the example's standard input would.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static StringWriter log;

    public static void Load(string scene)
    {
        log = new StringWriter();
        Host.log = log;
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        Host.Load(scene);
    }

    // Runs input lines and returns what they logged.
    public static string Run(params string[] lines)
    {
        int from = log.GetStringBuilder().Length;
        foreach (string line in lines)
            Program.Line(line);
        return log.ToString().Substring(from);
    }

    public static string[] Times(int count, string line) => Enumerable.Repeat(line, count).ToArray();

    public static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

    public static int Count(string text, string line) => text.Split('\n').Count(l => l.EndsWith(" " + line));

    // The names of the objects spawned whose names start so, in order.
    public static string[] Spawned(string text, string start) =>
        text.Split('\n').Select(l => l.Split(' ')).Where(w => w.Length == 3 && w[1] == "spawn" && w[2].StartsWith(start))
            .Select(w => w[2]).ToArray();

    // The game time of the first logged line that ends so.
    public static float At(string text, string line) =>
        float.Parse(text.Split('\n').First(l => l.EndsWith(" " + line)).Split(' ')[0], CultureInfo.InvariantCulture);
}
