// The host's part: loads a scene (S0_Titles when none is named) and plays it from standard input, a line a
// frame, writing the engine stand-in's log to standard output.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.log = Console.Out;
        Scenes.Register();
        Host.Load(args.Length > 0 ? args[0] : "S0_Titles");
        for (string line; !Host.quit && (line = Console.ReadLine()) != null;)
            Line(line);
    }

    // Keys held for one frame (a number first repeats it), or touch / part / send NAME, then a frame.
    public static void Line(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.FirstOrDefault();
        if (verb == "touch" || verb == "part" || verb == "send")
        {
            GameObject target = words.Length > 1 ? Host.Find(words[1]) : null;
            GameObject rider = GameObject.FindGameObjectsWithTag("Player").FirstOrDefault();
            if (target == null || (verb == "send" ? words.Length < 3 : rider == null))
            {
                Console.Error.WriteLine("cannot: " + line);
                return;
            }
            if (verb == "touch")
                Host.Touch(rider, target);
            else if (verb == "part")
                Host.Part(rider, target);
            else
                target.SendMessage(words[2]);
            Host.Frame();
            return;
        }
        int frames = 1;
        if (words.Length > 0 && int.TryParse(words[0], out int count))
        {
            frames = count;
            words = words.Skip(1).ToArray();
        }
        for (int i = 0; i < frames && !Host.quit; i++)
            Host.Frame(words);
    }
}
