/*
 * Review prompt opened by the title screen every third visit. It can be closed, turned off for
 * good or used to open the store page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Popup_Review : L4_LayoutController
{
  static GameObject popupGO;

  public static void View()
  {
    if (popupGO != null)
    {
      return;
    }

    popupGO = L4_Asset.Instantiate("Popup_Review");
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
    }, false);

    L4_ClickEvent.SetOnClickEvent(Find("ButtonLater"), () =>
    {
      Hide();
    }, false);

    L4_ClickEvent.SetOnClickEvent(Find("ButtonNotShow"), () =>
    {
      // Setting NotShow makes the title screen stop counting visits, so the prompt is not shown
      // again.
      UserData.flags["NotShow"] = true;
      Hide();
    }, false);

    L4_ClickEvent.SetOnClickEvent(Find("ButtonEvaluation"), () =>
    {
      Debug.Log("url" + URL.GetStoreURL());
      // The store page opens before the popup closes; the popup is removed either way.
      Application.OpenURL(URL.GetStoreURL());
      Hide();
    }, false);

    yield return null;
  }
}
