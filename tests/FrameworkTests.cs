/*
 * Checks framework behaviour under the game: an uncaught exception routed to a wrapped error
 * screen, the development scene's start-up, the press-and-release scaling of buttons, and a
 * close-up's tap animation. Each test starts through Play, which resets the game's static state on
 * a fresh save folder. The tests then read Play.Screen, a text rendering of the scene. Send skips
 * hit testing and calls a click handler directly, so scale changes can be checked for several
 * objects held down at once.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
    /// <summary>
    /// Finds the non-public handler on L4_ClickEvent by name and invokes it on the target's
    /// component; if the target has no such component, the instance invoke has no object and
    /// throws.
    /// </summary>
    static void Send(GameObject target, string message)
    {
        typeof(L4_ClickEvent).GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target.GetComponent<L4_ClickEvent>(), null);
    }

    [Fact]
    public void AnUncaughtExceptionOpensTheExceptionScreenWrapped()
    {
        // Item 99 goes in slot 1, and tapping that slot twice opens its item popup. The lookup for
        // 99 then fails with KeyNotFoundException, which is expected to reach the exception screen
        // rather than stop the game.
        Play.Continue(new[] { 99 });
        Play.Tap("ItemBase_1", "ItemBase_1");
        Host.Run(1);
        Assert.Contains("Layout_Exception(Clone)", Play.Screen);
        Assert.StartsWith("KeyNotFoundException", ExceptionSceneController.logString);
        var text = L4_LayoutRoot.TF.Find("Layout_Exception(Clone)/Text").GetComponent<TextMesh>().text;
        // The message is broken before "the dictionary." so it fits the width. Each line must stay
        // within 60 characters and no comma may remain in the shown text.
        Assert.StartsWith("KeyNotFoundException: The given key '99' was not present in \nthe dictionary.\n", text);
        Assert.All(text.Split('\n'), line => Assert.True(line.Length <= 60));
        Assert.DoesNotContain(",", text);
    }

    [Fact]
    public void DevelopmentStartSkipsOnTheTitleElseInitializesAndGoes()
    {
        Play.Boot();
        // On the title the development controller is expected to be left alone, still existing
        // after half a second.
        var skipped = new GameObject("Develop").AddComponent<DeveropSceneController>();
        Host.Run(0.5f);
        Assert.True(skipped != null);
        DeveropSceneController.isInitialized = false;
        Play.Tap("Start");
        var develop = new GameObject("Develop").AddComponent<DeveropSceneController>();
        // After Start, one frame is too early for initialisation, which must happen within half a
        // second. The controller then destroys itself, which Unity's overloaded == null reports.
        Host.Frame();
        Assert.False(DeveropSceneController.isInitialized);
        Host.Run(0.5f);
        Assert.True(DeveropSceneController.isInitialized);
        Assert.True(develop == null);
    }

    [Fact]
    public void ButtonsShrinkWobbleOrGrowOnPressAndComeBackOnRelease()
    {
        Play.Continue(new int[0], "Room2Start");
        var arrow = Layout_Game.GO["Back"];
        var slot = Layout_Game.GO["ItemBase_1"];
        // Each bare object gets a ButtonAction of type 0, 1 and 2 while inactive, so actionType is
        // already set when activation runs its start-up. The scale of (1, 0.5, 1) checks that
        // release restores each object's own scale, not a scale of one.
        var flats = new[] { new GameObject("Flat0"), new GameObject("Flat1"), new GameObject("Flat2") };
        for (int type = 0; type < 3; type++)
        {
            flats[type].SetActive(false);
            flats[type].transform.localScale = new Vector3(1, 0.5f, 1);
            flats[type].AddComponent<ButtonAction>().actionType = type;
            flats[type].SetActive(true);
            Send(flats[type], "OnMouseDown");
        }
        Send(arrow, "OnMouseDown");
        Send(slot, "OnMouseDown");
        Host.Run(0.1f);
        // The arrow grows to 1/0.9 ≈ 1.111, while the slot wobbles narrower (x below 0.95) and
        // taller (y above 1.1).
        Assert.Equal(1 / 0.9f, arrow.transform.localScale.x, 3);
        Assert.True(slot.transform.localScale.x < 0.95f && slot.transform.localScale.y > 1.1f);
        Send(arrow, "OnMouseUp");
        Send(slot, "OnMouseUp");
        foreach (var flat in flats) Send(flat, "OnMouseUp");
        Host.Run(0.2f);
        Assert.Equal(1f, arrow.transform.localScale.x, 3);
        Assert.Equal(1f, slot.transform.localScale.y, 3);
        Assert.All(flats, flat => Assert.Equal(new Vector3(1, 0.5f, 1), flat.transform.localScale));
        // Navigation must still work after the press animations.
        Play.Steps("Back");
        Assert.Contains("RoomName \"休憩所\"", Play.Screen);
    }

    [Fact]
    public void TitleButtonShrinksOnPress()
    {
        Play.Boot();
        var start = L4_LayoutRoot.TF.Find("Layout_Title(Clone)/Start").gameObject;
        Send(start, "OnMouseDown");
        Host.Run(0.2f);
        // The title button shrinks to 1/1.1 ≈ 0.909 while held, and is back to 1 within 0.2 s of
        // release.
        Assert.Equal(1 / 1.1f, start.transform.localScale.x, 3);
        Send(start, "OnMouseUp");
        Host.Run(0.2f);
        Assert.Equal(1f, start.transform.localScale.x, 3);
    }

    [Fact]
    public void ASlimeHopsAndRecordsItsColour()
    {
        Play.Continue(new int[0], "ItemCatDollUse");
        Play.Room(5);
        Play.Steps("Slime");
        var red = Layout_Game.roomGO["Red"];
        Assert.True(Host.Tap("Red"));
        Host.Run(0.25f);
        // After 0.25 s the slime has moved below -20 in y, and its colour is already the first
        // answer. By 0.75 s it is back at 0.
        Assert.True(red.transform.localPosition.y < -20);
        Assert.Equal(new[] { "Red" }, Detail5_Slime_Controller.answer);
        Host.Run(0.5f);
        Assert.Equal(0f, red.transform.localPosition.y, 3);
    }
}
