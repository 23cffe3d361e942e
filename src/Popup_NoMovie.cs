/*
 * Single-instance error popup, closed by a tap on its backdrop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Popup_NoMovie : L4_LayoutController
{
  static GameObject popupGO;

  public static void View()
  {
    if (popupGO != null)
    {
      return;
    }

    // Put under the layout root like the other full-screen popups.
    popupGO = L4_Asset.Instantiate("Popup_NoMovie");
    popupGO.transform.parent = L4_LayoutRoot.TF;
  }

  void Hide()
  {
    if (popupGO == null)
    {
      return;
    }

    // The field is not cleared, but a destroyed object compares equal to null, which reopens the
    // path in View.
    Destroy(popupGO);
  }

  public override IEnumerator OnActiveLayout()
  {
    // 通信エラー
    L4_ClickEvent.SetOnClickEvent(Find("BackAlpha"), () =>
    {
      Hide();
    }, false);

    yield return null;
  }
}
