/*
 * Two-page tutorial popup. The first backdrop tap moves from page one to page two and the next one
 * closes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Popup_Tutorial : L4_LayoutController
{
  static GameObject popupGO;

  public static void View()
  {
    if (popupGO != null)
    {
      return;
    }

    popupGO = L4_Asset.Instantiate("Popup_Tutorial");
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

  /// <summary>
  /// Stores Tutorial2 and swaps the visible page from the first to the second.
  /// </summary>
  void Next()
  {
    UserData.flags["Tutorial2"] = true;
    transform.Find("Tutorial1").gameObject.SetActive(false);
    transform.Find("Tutorial2").gameObject.SetActive(true);
  }

  public override IEnumerator OnActiveLayout()
  {
    // 操作説明を見る = trueにする
    UserData.flags["isTutorial"] = true;

    L4_ClickEvent.SetOnClickEvent(Find("BackAlpha"), () =>
    {
      // Tutorial2 is kept in UserData, so once page two has been reached, any later backdrop tap
      // closes the popup.
      if(!UserData.flags["Tutorial2"])
      {
        Next();
      }
      else
      {
        Hide();
      }
    }, false);

    yield return null;
  }
}
