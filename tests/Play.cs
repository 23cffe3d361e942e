using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game as example/ does, on a save folder of the test's own, and drives it by taps.
/// </summary>
static class Play
{
    public static StringWriter Output;
    public static string SaveFolder;

    /// <summary>A new process, as far as the game's static state goes; the save stays unless fresh.</summary>
    public static void Boot(bool fresh = true)
    {
        Host.Reset();
        if (fresh || SaveFolder == null) SaveFolder = Path.Combine(Path.GetTempPath(), "escape-test-" + Guid.NewGuid());
        Application.persistentDataPath = SaveFolder;
        Output = new StringWriter();
        Console.SetOut(Output);
        Layout_Game.showHint = false;
        Layout_HintList.page = 1;
        Story_Controller.isStory = false;
        Initializer.isInitialized = false;
        DeveropSceneController.isInitialized = false;
        foreach (var field in typeof(AdController).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            field.SetValue(null, field.FieldType == typeof(bool) ? (object)false : null);
        new GameObject("Initializer").AddComponent<Initializer>();
        new GameObject("BootScene").AddComponent<BootSceneController>();
        Host.Run(1);
    }

    /// <summary>Quits, as at the end of the example's input, and boots again on the same save.</summary>
    public static void Restart()
    {
        Host.Quit();
        Boot(false);
    }

    public static void Tap(params string[] names)
    {
        foreach (var name in names)
        {
            Assert.True(Host.Tap(name), "nothing named " + name + " to tap\n" + Host.Render());
            Host.Run(1);
        }
    }

    public static string Screen { get { return Host.Render(); } }

    public static bool Shows(string name) { return Host.Render().Contains(" " + name + "\n") || Host.Render().Contains(" " + name + " "); }
}
