/*
 * Plays the engine's part at the console: loads the scene, runs its first frame, then takes one
 * command a line (click NAME, key escape, wait SECONDS) and prints the screen after each. At the
 * end of input, or when the game quits, the PlayerPrefs are saved.
 */
using System;
using System.Globalization;
using StandIn;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        SceneBuilder.Build();
        FrameLoop.Frame();
        SceneBuilder.Print();
        string line;
        while (!FrameLoop.quitRequested && (line = Console.ReadLine()) != null)
        {
            string command = line.Trim();
            if (command.StartsWith("click "))
            {
                if (!SceneBuilder.Click(command.Substring(6)))
                {
                    Console.WriteLine("no button " + command.Substring(6) + " on screen");
                    continue;
                }
            }
            else if (command == "key escape")
                FrameLoop.Press(KeyCode.Escape);
            else if (command.StartsWith("wait ") && float.TryParse(command.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                FrameLoop.Run(seconds);
            else
            {
                Console.WriteLine("commands: click NAME, key escape, wait SECONDS");
                continue;
            }
            if (!FrameLoop.quitRequested)
                SceneBuilder.Print();
        }
        PlayerPrefs.Save();
    }
}
