/*
 * Shows the first-level text of the hint chosen in the list screen, with buttons back to the game,
 * back to the list and on to the fuller hint. The fuller hint is locked behind a rewarded movie
 * per hint: the first tap opens the movie popup, and Update polls AdController.watchMovie each
 * frame to notice the movie has finished, then stores an unlock flag and moves on. Later taps go
 * straight to the fuller hint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Layout_Hint : L4_LayoutController
{
  static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
  TMPro.TextMeshPro titleTM;
  TMPro.TextMeshPro bodyTM;

  public override IEnumerator OnActiveLayout()
  {
    // The hint number comes from the static Layout_HintList.listNumber, which the list screen sets
    // before switching here.
    HintSettingBase hintData = HintSetting.GetHintData(Layout_HintList.listNumber);

    // A new dictionary is set up before GetAllGameObject so this layout's child objects are
    // gathered into it; the name lookups below depend on that.
    Layout_Game.roomGO = new Dictionary<string, GameObject>();
    Layout_Game.GetAllGameObject(gameObject);
    GO = Layout_Game.roomGO;

    L4_ClickEvent.SetOnPressEvent(GO["HeaderButtonBack"], () =>
    {
      ChangeLayout("Layout_Game");
    });

    L4_ClickEvent.SetOnPressEvent(GO["ButtonListBack"], () =>
    {
      ChangeLayout("Layout_HintList");
    });

    L4_ClickEvent.SetOnPressEvent(GO["ButtonShowMoreHint"], () =>
    {
      // The key is built from the hint number, e.g. hint 3 reads "HintMoreOpen_3"; unset, the
      // movie popup opens instead of the fuller hint.
      if(!UserData.flags["HintMoreOpen_" + Layout_HintList.listNumber])
      {
        Popup_ShowMovie.View(Layout_HintList.listNumber);
      }
      else
      {
        ChangeLayout("Layout_HintMore");
      }
    });

    titleTM = GO["HintListNameText"].GetComponent<TMPro.TextMeshPro>();
    titleTM.text = hintData.hintTitle;

    bodyTM = GO["HintBodyText"].GetComponent<TMPro.TextMeshPro>();
    bodyTM.text = hintData.hintDetail;

    if (L4_BlackOutController.isBlackOuting)
    {
      L4_BlackOutController.FromBlack();
    }
    AdController.Check();

    yield return null;
  }

  /// <summary>
  /// Polls every frame, because the end of the rewarded movie is reported only by the static
  /// AdController.watchMovie flag.
  /// </summary>
  void Update()
  {
    if(AdController.watchMovie == false)
    {
      return;
    }

    MovieFinishAction();
  }

  /// <summary>
  /// Resetting watchMovie before the switch keeps this from running again on the next frame.
  /// </summary>
  void MovieFinishAction()
  {
    UserData.flags["HintMoreOpen_" + Layout_HintList.listNumber] = true;
    AdController.watchMovie = false;
    ChangeLayout("Layout_HintMore");
  }
}
