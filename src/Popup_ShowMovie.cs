/*
 * Offers a rewarded movie that unlocks a hint. Once the movie has played, the hint screens see
 * AdController.watchMovie through their Update polling and carry on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Popup_ShowMovie : L4_LayoutController
{
  static GameObject popupGO;

  public static void View(int hintNumber)
  {
    if (popupGO != null)
    {
      return;
    }

    popupGO = L4_Asset.Instantiate("Popup_ShowMovie");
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
    // The hint being unlocked is read from Layout_HintList.listNumber, not from the View argument.
    Debug.Log("listNumber\n" + Layout_HintList.listNumber);

    L4_ClickEvent.SetOnClickEvent(Find("BackAlpha"), () =>
    {
      Hide();
    }, false);

    L4_ClickEvent.SetOnClickEvent(Find("ButtonShowMovie"), () =>
    {
      // The popup closes before the ad starts, so it is gone when the hint screen reacts to the
      // finished movie.
      Hide();
      AdController.ShowMovieAd();
    }, false);

    L4_ClickEvent.SetOnClickEvent(Find("ButtonCancel"), () =>
    {
      Hide();
    }, false);

    yield return null;
  }
}
