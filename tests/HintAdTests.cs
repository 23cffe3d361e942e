/*
 * Tests the hint list's paging, unlocking hints by rewarded video, when banner and interstitial
 * ads show, and the behaviour without a network. Ads are checked through the "[ad]" lines the game
 * writes to the console, which Play.Boot captures in Play.Output. Count finds how many times a
 * marker occurs in the screen or that output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HintAdTests
{
    /// <summary>
    /// Counts occurrences by the length removed: seven "ListText" markers take out 56 characters,
    /// and 56 / 8 = 7. An empty part would divide by zero.
    /// </summary>
    static int Count(string text, string part) { return (text.Length - text.Replace(part, "").Length) / part.Length; }

    [Fact]
    public void HintSettingPagesSevenAtATime()
    {
        Assert.Equal(3, HintSetting.GetMaxPage());
        // Seven hints per page: page 1 has keys 1 to 7, and the last page has 15 to 18, which
        // makes 3 pages.
        Assert.Equal(Enumerable.Range(1, 7), HintSetting.GetHintDataList(1).Keys);
        Assert.Equal(Enumerable.Range(15, 4), HintSetting.GetHintDataList(3).Keys);
    }

    [Fact]
    public void HintListPagesUnlocksByVideoAndLeadsBackToTheSameRoom()
    {
        Play.Continue(new int[0], "Room2Start");
        Play.Steps("Back HintButton");
        Assert.Contains("ListText \"1. 屋根裏をでるには\"", Play.Screen);
        Assert.Equal(7, Count(Play.Screen, "ListText"));
        // The first page hides Left, the middle page shows both arrows, and the last page hides
        // Right and lists 4 entries.
        Assert.True(!Play.Shows("Left") && Play.Shows("Right"));
        Play.Steps("Right");
        Assert.True(Play.Shows("Left") && Play.Shows("Right"));
        Play.Steps("Right");
        Assert.Equal(4, Count(Play.Screen, "ListText"));
        Assert.True(Play.Shows("Left") && !Play.Shows("Right"));
        // Cancelling the movie popup, or closing it with BackAlpha, must leave HintOpen_2 false.
        Play.Steps("Left Left Hint2 ButtonCancel Hint2 BackAlpha");
        Assert.DoesNotContain("Popup_ShowMovie", Play.Screen);
        Assert.False(UserData.flags["HintOpen_2"]);
        Play.Steps("Hint2 ButtonShowMovie");
        // Watching the rewarded ad unlocks the hint and shows its title. The extra hint needs a
        // second video.
        Assert.Contains("[ad] RewardedAd", Play.Output.ToString());
        Assert.True(UserData.flags["HintOpen_2"]);
        Assert.Contains("HintListNameText \"変装の仕方\"", Play.Screen);
        Play.Steps("ButtonShowMoreHint ButtonShowMovie");
        Assert.True(UserData.flags["HintMoreOpen_2"]);
        Assert.Contains("Layout_HintMore(Clone)", Play.Screen);
        Play.Steps("ButtonHintBack ButtonShowMoreHint");
        // Once HintMoreOpen_2 is set, the extra hint reopens without asking for a video.
        Assert.Contains("Layout_HintMore(Clone)", Play.Screen);
        Play.Steps("ButtonListBack");
        // Unlocked entries use the HintListBaseAfter background. HeaderButtonBack returns to the
        // room the list was opened from.
        Assert.Contains("List [HintListBaseAfter]", Play.Screen);
        Play.Steps("Hint2 ButtonListBack HeaderButtonBack");
        Assert.Contains("RoomName \"休憩所\"", Play.Screen);
    }

    [Fact]
    public void BannerInTheGameInterstitialsOnEveryFifthHintListAndSecondResume()
    {
        Play.Continue(new int[0], "Room2Start");
        Assert.Contains("[ad] banner shown", Play.Output.ToString());
        // Four visits show no interstitial, the fifth shows one, and presetting showHintCount to 5
        // forces another and resets the count to 0.
        for (int visit = 1; visit <= 4; visit++) Play.Steps("HintButton HeaderButtonBack");
        Assert.DoesNotContain("[ad] InterstitialAd", Play.Output.ToString());
        Play.Steps("HintButton HeaderButtonBack");
        Assert.Equal(1, Count(Play.Output.ToString(), "[ad] InterstitialAd"));
        UserData.setting["showHintCount"] = 5;
        Play.Steps("HintButton HeaderButtonBack");
        Assert.Equal(2, Count(Play.Output.ToString(), "[ad] InterstitialAd"));
        Assert.Equal(0, UserData.setting["showHintCount"]);
        for (int resume = 1; resume <= 6; resume++)
        {
            if (resume == 5) Play.Steps("Cat1");
            Host.Pause(true);
            Host.Pause(false);
            Host.Run(1);
            // Expected totals: 3 after resume 2, and 4 after resumes 4, 5 and 6. Tapping Cat1
            // before resume 5 starts a story, and no interstitial follows on resume 6.
            Assert.Equal(2 + System.Math.Min(resume / 2, 2), Count(Play.Output.ToString(), "[ad] InterstitialAd"));
        }
        Assert.True(Story_Controller.isStory);
    }

    [Fact]
    public void OfflineTheConnectingPopupShowsAndNoVideoLoads()
    {
        Play.Boot(true, NetworkReachability.NotReachable);
        // Offline, Popup_Connecting shows from the title onward. Setting ShowStory1 lets Continue
        // skip the opening story.
        Assert.Contains("Popup_Connecting", Play.Screen);
        UserData.flags["ShowStory1"] = true;
        Play.Steps("Continue HintButton Hint1 ButtonShowMovie");
        Assert.Contains("Popup_Connecting", Play.Screen);
        Assert.Contains("Popup_NoMovie", Play.Screen);
        Assert.False(UserData.flags["HintOpen_1"]);
        // The first BackAlpha closes Popup_NoMovie and the second leads to the title.
        // Popup_Connecting only closes once the network is reachable again, and then the video
        // unlocks the hint.
        Play.Steps("BackAlpha");
        Assert.DoesNotContain("Popup_NoMovie", Play.Screen);
        Play.Steps("BackAlpha");
        Assert.Contains("Layout_Title(Clone)", Play.Screen);
        Assert.Contains("Popup_Connecting", Play.Screen);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Play.Steps("BackAlpha");
        Assert.DoesNotContain("Popup_Connecting", Play.Screen);
        Play.Steps("Continue HintButton Hint1 ButtonShowMovie");
        Assert.True(UserData.flags["HintOpen_1"]);
    }
}
