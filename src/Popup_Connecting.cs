/*
 * Single-instance connecting popup; tapping the backdrop closes it and returns to the title
 * screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Popup_Connecting : L4_LayoutController
{
  static GameObject popupGO;

  public static void View()
  {
    // A destroyed Unity object compares equal to null, so after Hide another View creates a fresh
    // popup.
    if (popupGO != null)
    {
      return;
    }

    popupGO = L4_Asset.Instantiate("Popup_Connecting");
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
    L4_ClickEvent.SetOnClickEvent(Find("BackAlpha"), () =>
    {
      Hide();
      // The popup is removed before the layout change so it does not stay over the title screen.
      ChangeLayout("Layout_Title");
    }, false);

    yield return null;
  }
}
