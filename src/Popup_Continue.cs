/*
 * Asks before starting over from the title screen: Yes wipes saved progress and enters the game,
 * while No or a tap outside only closes the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Popup_Continue : L4_LayoutController
{
  /// <summary>
  /// Static guard so repeated View calls create only one popup.
  /// </summary>
  static GameObject popupGO;

  public static void View()
  {
    if (popupGO != null)
    {
      return;
    }

    popupGO = L4_Asset.Instantiate("Popup_Continue");
    popupGO.transform.parent = L4_LayoutRoot.TF;
  }

  void Hide()
  {
    if (popupGO == null)
    {
      return;
    }

    Destroy(popupGO);
  }

  public override IEnumerator OnActiveLayout()
  {
    // 画面外
    L4_ClickEvent.SetOnClickEvent(Find("BackAlpha"), () =>
    {
      Hide();
    }, false);

    // 継続する
    L4_ClickEvent.SetOnClickEvent(Find("ButtonYes"), () =>
    {
      // Data is reset before the layout switch so the game screen loads with fresh state.
      UserData.ResetAllData();
      Hide();
      ChangeLayout("Layout_Game");
    }, false);

    // 継続しない
    L4_ClickEvent.SetOnClickEvent(Find("ButtonNo"), () =>
    {
      Hide();
    }, false);

    yield return null;
  }
}
