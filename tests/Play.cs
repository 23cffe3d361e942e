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
    public static System.Collections.Generic.List<string> Errors = new System.Collections.Generic.List<string>();

    /// <summary>A new process, as far as the game's static state goes; the save stays unless fresh.</summary>
    public static void Boot(bool fresh = true, NetworkReachability network = NetworkReachability.ReachableViaLocalAreaNetwork)
    {
        Host.Reset();
        Application.internetReachability = network;
        if (fresh || SaveFolder == null) SaveFolder = Path.Combine(Path.GetTempPath(), "escape-test-" + Guid.NewGuid());
        Application.persistentDataPath = SaveFolder;
        Errors.Clear();
        Application.logMessageReceived += (message, stack, type) => { if (type == LogType.Error || type == LogType.Exception) Errors.Add(message + "\n" + stack); };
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

    /// <summary>Start on the title, story 1 to its end, and the tutorial's two pages.</summary>
    public static void NewGame()
    {
        Boot();
        Tap("Start");
        Host.Run(1);
        Story();
        Tap("BackAlpha", "BackAlpha");
    }

    /// <summary>Continue from the title with the progress given, as a save that reaches that point.</summary>
    public static void Continue(int[] items, params string[] flags)
    {
        Boot();
        foreach (var flag in new[] { "isTutorial", "ShowStory1", "ShowStory2", "ShowStory3", "SetHeadband" }) UserData.flags[flag] = true;
        foreach (var flag in flags) UserData.flags[flag] = true;
        for (int slot = 0; slot < items.Length; slot++)
        {
            UserData.itemBag[slot + 1] = items[slot];
            UserData.flags["itemBox" + (slot + 1)] = true;
        }
        UserData.flags["itemMax"] = items.Length == 6;
        Tap("Continue");
    }

    /// <summary>Taps the story's background until the story has gone.</summary>
    public static void Story()
    {
        for (int taps = 0; taps < 100 && Screen.Contains("Story(Clone)"); taps++) Tap("Background");
        Assert.DoesNotContain("Story(Clone)", Screen);
    }

    /// <summary>Taps the text until the event lines have ended.</summary>
    public static void Lines()
    {
        for (int taps = 0; taps < 20 && Screen.Contains("TapTextClickTarget"); taps++) Tap("TapTextClickTarget");
    }

    /// <summary>Taps the slot that holds the item.</summary>
    public static void Select(int item)
    {
        Tap("ItemBase_" + System.Array.IndexOf(UserData.itemBag, item, 1));
    }

    /// <summary>Opens the room from its neighbour's door or arrow, as a save that stood there would.</summary>
    public static void Room(int room)
    {
        UserData.nowRoom = room;
        Layout_Game.ChangeRoom(room);
        Host.Run(1);
    }

    /// <summary>
    /// Plays steps: a name is a tap, sel:N taps item N's slot, story and lines tap through a story
    /// or event lines, pop closes the get-item popup, and NAME*K taps K times.
    /// </summary>
    public static void Steps(string steps)
    {
        foreach (var step in steps.Split(new[] { ' ', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            if (step == "story") Story();
            else if (step == "lines") Lines();
            else if (step == "pop") { Lines(); if (Screen.Contains("Popup_GetItem")) Tap("BackAlpha"); }
            else if (step.StartsWith("sel:")) Select(int.Parse(step.Substring(4)));
            else if (step.Contains("*")) for (int k = 0; k < int.Parse(step.Split('*')[1]); k++) Tap(step.Split('*')[0]);
            else Tap(step);
        }
        Assert.Empty(Errors);
    }

    public static string Screen { get { return Host.Render(); } }

    public static bool Shows(string name) { return Host.Render().Contains(" " + name + "\n") || Host.Render().Contains(" " + name + " "); }
}
