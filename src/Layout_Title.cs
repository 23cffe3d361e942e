/*
 * Title screen: starts or continues the game, toggles sound, opens outside links and, each third
 * visit, asks for a review. The sound sprite is set on entry from L4_Sound.isEnable and swapped on
 * each toggle, so it always shows the current state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Layout_Title : L4_LayoutController
{
  public static SpriteManager spriteManager;

  // Use this for initialization
  public override IEnumerator OnActiveLayout()
  {
    // Loaded into a static field because both sound button methods fetch their ON and OFF sprites
    // from it.
    spriteManager = (L4_Asset.Load("Other_1Sprite_SpriteManager", typeof(GameObject)) as GameObject).GetComponent<SpriteManager>();

    L4_ClickEvent.SetOnClickEvent(transform.Find("Start"), () =>
    {
      // With the isTutorial flag unset the game starts at once; with it set, Popup_Continue asks
      // first, and its Yes resets all user data.
      if (!UserData.flags["isTutorial"])
      {
        ChangeLayout("Layout_Game");
      }
      else
      {
        Popup_Continue.View();
      }
    });

    L4_ClickEvent.SetOnClickEvent(transform.Find("Continue"), () =>
    {
      ChangeLayout("Layout_Game");
    });

    L4_ClickEvent.SetOnClickEvent(transform.Find("SoundSwitch"), () =>
    {
      SoundSwitchChange();
    });

    L4_ClickEvent.SetOnPressEvent(transform.Find("OtherApp"), () =>
    {
      Application.OpenURL(URL.OtherAppURL());
    });

    // Once the review popup's NotShow button has set the flag, the counter stops and the prompt
    // never returns.
    if (!UserData.flags["NotShow"])
    {
      UserData.setting["StartCount"]++;
      // Every third visit shows the prompt and resets the count: 1, 2, 3 (show, back to 0), 1.
      if (UserData.setting["StartCount"] == 3)
      {
        Popup_Review.View();
        UserData.setting["StartCount"] = 0;
      }
    }

    L4_ClickEvent.SetOnPressEvent(transform.Find("Banner"), () =>
    {
      Application.OpenURL(URL.HelpTheCat1URL());
    });

    SetSoundButton();

    // The banner ad is hidden on the title screen.
    AdController.HideBanner();

    if (L4_BlackOutController.isBlackOuting)
    {
      L4_BlackOutController.FromBlack();
    }
    AdController.Check();

    yield return null;
  }

  /// <summary>
  /// Flips the sound state and swaps the sprite to match the new one.
  /// </summary>
  void SoundSwitchChange()
  {
    if (!L4_Sound.isEnable)
    {
      L4_Sound.SetSoundEnable();
      transform.Find("SoundSwitch").GetComponent<SpriteRenderer>().sprite = spriteManager.GetSprite("ButtonON");
    }
    else
    {
      L4_Sound.SetSoundDisable();
      transform.Find("SoundSwitch").GetComponent<SpriteRenderer>().sprite = spriteManager.GetSprite("ButtonOFF");
    }
  }

  /// <summary>
  /// Only syncs the sprite to the current state without changing it.
  /// </summary>
  void SetSoundButton()
  {
    if (!L4_Sound.isEnable)
    {
      transform.Find("SoundSwitch").GetComponent<SpriteRenderer>().sprite = spriteManager.GetSprite("ButtonOFF");
    }
    else
    {
      transform.Find("SoundSwitch").GetComponent<SpriteRenderer>().sprite = spriteManager.GetSprite("ButtonON");
    }
  }
}
