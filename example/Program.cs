// The start: the host's part of the game. It makes the boot scene's two objects, runs frames and
// reads typed commands, one a line, until the input ends.
using System;
using System.Globalization;
using UnityEngine;

new GameObject("Initializer").AddComponent<Initializer>();
new GameObject("BootScene").AddComponent<BootSceneController>();
Host.Run(1);

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    string argument = words.Length > 1 ? words[1].Trim() : "";
    float seconds;
    switch (words[0])
    {
        case "":
            break;
        case "tap":
            if (!Host.Tap(argument)) Console.WriteLine("nothing named " + argument + " to tap");
            Host.Run(1);
            break;
        case "wait":
            if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Host.Run(seconds);
            else Console.WriteLine("wait takes seconds: " + argument);
            break;
        case "show":
            Console.Write(Host.Render());
            break;
        case "pause":
            Host.Pause(true);
            break;
        case "resume":
            Host.Pause(false);
            Host.Run(1);
            break;
        case "offline":
            Application.internetReachability = NetworkReachability.NotReachable;
            break;
        case "online":
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            break;
        default:
            Console.WriteLine("unknown command: " + words[0] + " (tap NAME, wait SECONDS, show, pause, resume, offline, online)");
            break;
    }
}
Host.Quit();
