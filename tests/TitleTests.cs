/*
 * Checks the title screen after Play.Boot and across Play.Restart: no leftover blackout, a sound
 * switch that keeps its setting, link buttons that log their urls, and the review popup cadence.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void BootOpensTheTitleOutOfTheBlackOut()
    {
        Play.Boot();
        Assert.Equal("Layout_Title", L4_LayoutController.activeLayoutName);
        Assert.Contains("Layout_Title(Clone)", Play.Screen);
        Assert.False(L4_BlackOutController.isBlackOuting);
        Assert.DoesNotContain("BlackOut", Play.Screen);
        Assert.DoesNotContain("BootScene", Play.Screen);
    }

    [Fact]
    public void SoundSwitchFlipsAndIsKeptAfterARestart()
    {
        Play.Boot();
        Assert.Contains("SoundSwitch [ButtonON]", Play.Screen);
        Play.Tap("SoundSwitch");
        Assert.Contains("SoundSwitch [ButtonOFF]", Play.Screen);
        Assert.False(L4_Sound.isEnable);
        Play.Restart();
        Assert.Contains("SoundSwitch [ButtonOFF]", Play.Screen);
        Play.Tap("SoundSwitch");
        Assert.Contains("SoundSwitch [ButtonON]", Play.Screen);
    }

    [Fact]
    public void OtherAppAndBannerOpenTheirAddresses()
    {
        Play.Boot();
        Play.Tap("OtherApp", "Banner");
        Assert.Contains("[url] " + URL.OtherAppURL(), Play.Output.ToString());
        Assert.Contains("[url] " + URL.HelpTheCat1URL(), Play.Output.ToString());
    }

    /// <summary>
    /// Boot counts as the first visit, so the popup first shows on the third visit; after
    /// ButtonLater it shows again three restarts later, on the sixth.
    /// </summary>
    [Fact]
    public void EveryThirdVisitShowsTheReviewPopupUntilNotShow()
    {
        Play.Boot();
        Play.Restart();
        Assert.DoesNotContain("Popup_Review", Play.Screen);
        Play.Restart();
        Assert.Contains("Popup_Review", Play.Screen);
        Play.Tap("ButtonLater");
        Assert.DoesNotContain("Popup_Review", Play.Screen);
        for (int visit = 0; visit < 3; visit++) Play.Restart();
        Play.Tap("ButtonEvaluation");
        Assert.Contains("[url] " + URL.GetStoreURL(), Play.Output.ToString());
        for (int visit = 0; visit < 3; visit++) Play.Restart();
        Play.Tap("ButtonNotShow");
        // After ButtonNotShow, none of the next three visits may show the popup, including the one
        // where it would otherwise be due.
        for (int visit = 0; visit < 3; visit++)
        {
            Play.Restart();
            Assert.DoesNotContain("Popup_Review", Play.Screen);
        }
    }
}
