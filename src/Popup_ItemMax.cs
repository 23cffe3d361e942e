/*
 * Single-instance popup, closed by tapping its backdrop, placed in the game room.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Popup_ItemMax : L4_LayoutController
{
  static GameObject popupGO;

  public static void View()
  {
    if (popupGO != null)
    {
      return;
    }

    popupGO = L4_Asset.Instantiate("Popup_ItemMax");
    // Parented to the game room, not the layout root, so it sits with the room's objects.
    popupGO.transform.parent = Layout_Game.GO["Room"].transform;
  }

  void Hide()
  {
    if (popupGO == null)
    {
      return;
    }

    // After Destroy, popupGO compares equal to null in Unity, so View can show it again.
    Destroy(popupGO);
  }

  public override IEnumerator OnActiveLayout()
  {
    L4_ClickEvent.SetOnClickEvent(Find("BackAlpha"), () =>
    {
      Hide();
    }, false);

    yield return null;
  }
}
