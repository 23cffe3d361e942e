/*
 * Drives the story player frame by frame through Host: typed text, voice lip-sync, blinking, tap
 * handling and the closing fade, plus the item a story hands out at its end.
 */
using UnityEngine;
using Xunit;

public class StoryTests
{
    [Fact]
    public void AStoryTypesItsLinesWithVoiceLipsAndBlinksThenFadesOut()
    {
        Play.Boot();
        Assert.True(Host.Tap("Start"));
        // Waits at most 120 frames for the story prefab, so a missing story fails the test instead
        // of hanging it.
        for (int frame = 0; frame < 120 && !Play.Screen.Contains("Story(Clone)"); frame++) Host.Frame();
        Host.Run(0.1f);
        Assert.True(Story_Controller.isStory);
        Assert.True(L4_Sound.isLipAnimation);
        Assert.Contains("♪1", Play.Screen);
        // The line is typed out: its first character is already shown, the full line is not, and
        // some element still has partial alpha.
        Assert.Contains("StoryText_Toumeika \"つ", Play.Screen);
        Assert.DoesNotContain("ついに見つけたわ！", Play.Screen);
        Assert.Contains("a=0.", Play.Screen);
        var lips = new System.Collections.Generic.HashSet<string>();
        var eyes = new System.Collections.Generic.HashSet<string>();
        // Samples 240 frames; both mouth and eye sets must gather both states, which proves they
        // toggle. The mouth is only sampled while the voice plays.
        for (int frame = 0; frame < 240; frame++)
        {
            Host.Frame();
            if (L4_Sound.isLipAnimation) lips.Add(Play.Screen.Contains("[Airi_Ikari_Lip_Close]") ? "closed" : "open");
            eyes.Add(Play.Screen.Contains("[Airi_Ikari_Eye_Close]") ? "closed" : "open");
        }
        Assert.Equal(2, lips.Count);
        Assert.Equal(2, eyes.Count);
        Assert.Contains("\"ついに見つけたわ！\"", Play.Screen);
        Assert.False(L4_Sound.isLipAnimation);
        Assert.True(Host.Tap("Background"));
        Host.Frame();
        Assert.True(L4_Sound.isLipAnimation);
        // The second tap, made while the next line's voice is playing, stops the lip animation,
        // and that full line is expected on screen 0.1 s later.
        Assert.True(Host.Tap("Background"));
        Assert.False(L4_Sound.isLipAnimation);
        Host.Run(0.1f);
        Assert.Contains("\"猫が２足歩行で歩き、集会を開いてる場所。\"", Play.Screen);
        Play.Steps("Background Background");
        Host.Run(1);
        Assert.True(Host.Tap("Background"));
        Host.Run(0.2f);
        Assert.Contains("StoryTextWindow", Play.Screen);
        Assert.Contains("a=0.", Play.Screen);
        // The window first fades to partial alpha and is then removed, after which the tutorial
        // popup shows.
        Host.Run(0.5f);
        Assert.DoesNotContain("Story(Clone)", Play.Screen);
        Assert.False(Story_Controller.isStory);
        Assert.Contains("Popup_Tutorial", Play.Screen);
    }

    [Fact]
    public void Story5EndsWithItsItemAndLine()
    {
        Play.Continue(new[] { 15 }, "Room2Start");
        Play.Steps("sel:15 Cat1");
        // Taps through the story, at most 200 times, until Story_Controller.isStory clears.
        for (int taps = 0; taps < 200 && Story_Controller.isStory; taps++) { Host.Tap("Background"); Host.Run(0.1f); }
        Assert.True(Host.Tap("Background"));
        Host.Run(1);
        Assert.Contains("お礼に、これあげるにゃ♪", Play.Screen);
        Assert.Contains("Face [Nagagutsu2]", Play.Screen);
        Assert.Contains("ItemImage [ItemGet_16]", Play.Screen);
        // Item 15 is replaced by item 16, which the story's closing line and item image hand over.
        Assert.Equal(new[] { 0, 16, 0, 0, 0, 0, 0 }, UserData.itemBag);
        Assert.True(UserData.flags["ItemPachinkoGet"]);
    }
}
