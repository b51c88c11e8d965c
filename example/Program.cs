// The host: does the engine's part for this scene. Arguments: [data folder, ./data by default] [--offline].
// Reads the player's input a line each: tap NAME, open NAME, pause, resume; end of input quits.
using System;
using System.Linq;
using UnityEngine;

public class Program
{
    public static void Main(string[] args)
    {
        Scene scene = new Scene(args.FirstOrDefault(arg => arg != "--offline") ?? "data", args.Contains("--offline"));
        scene.Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            switch (words[0])
            {
                case "tap": scene.Tap(words[1]); break;
                case "open": scene.Open(words[1]); break;
                case "pause": MonoBehaviour.SendApplicationPause(true); break;
                case "resume": MonoBehaviour.SendApplicationPause(false); break;
                default: Console.WriteLine("Commands: tap NAME, open NAME, pause, resume"); break;
            }
            MonoBehaviour.RunFrame();
            scene.Print();
        }
    }
}
