/*
 * Shows a close-up of a poster. On activation it collects the view's objects by name and wires the
 * close button back to the room's normal view. A click on the poster starts a single line of
 * dialogue.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using TMPro;

public class Detail8_Poster_Controller : L4_LayoutController
{
  static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

  public override IEnumerator OnActiveLayout()
  {
    UserData.IsDetail = true;

    Layout_Game.roomGO = new Dictionary<string, GameObject>();
    Layout_Game.GetAllGameObject(this.gameObject);
    roomGO = Layout_Game.roomGO;

    ChangeImagesByFlag();
    Layout_Game.SetArrow("B");

    L4_ClickEvent.SetOnClickEvent(roomGO["Batsu"],() => {
      Layout_Game.ChangeRoom(UserData.nowRoom, "normal");
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["DetailBase"],() => {
      OnClickPoster();
    });

    ChangeImagesByFlag();

    yield return null;
  }
  private void ChangeImagesByFlag()
  {
  }

  private void OnClickPoster()
  {
    // Clicking the poster sets no flag, so the same event plays on every click.
    Layout_Game.StartEvent(
      new EventData{data = "これがルールなのね,,Airi,Normal", clickWaitFlag = true}
    );
  }
}
