/*
 * Shows a ceiling close-up whose closed door opens only with the cat-hand item selected and after
 * the safe's button has been pressed. A wrong selected item and a missing button press each give
 * their own line of dialogue. Success sets ItemCatHandUse_Ceiling, which swaps the door to its
 * open state here and in the room view. Clicking the open door moves the player to room 1.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using TMPro;

public class Detail9_Ceiling_Controller : L4_LayoutController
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

    L4_ClickEvent.SetOnClickEvent(roomGO["DoorOpen"],() => {
      UserData.nowRoom = 1;
      Layout_Game.ChangeRoom(UserData.nowRoom, "normal");
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["DoorClose"],() => {
      ItemCatHandUse();
    });

    ChangeImagesByFlag();

    yield return null;
  }
  private void ChangeImagesByFlag()
  {
    if(UserData.flags["OnClickButton"]){
      roomGO["Text1"].SetActive(false);
      roomGO["Text2"].SetActive(true);
    }
    if(UserData.flags["ItemCatHandUse_Ceiling"]){
      roomGO["DoorClose"].SetActive(false);
      roomGO["DoorOpen"].SetActive(true);
    }
  }

  private void ItemCatHandUse()
  {
    // The item check comes first, so without item 25 selected the button state is never reported.
    if(UserData.selectedItem != 25)
    {
      Layout_Game.StartEvent(
        new EventData{data = "手が届かない～,,Airi,Komari", clickWaitFlag = true}
      );
      return;
    }
    if(!(UserData.flags["OnClickButton"]))
    {
      Layout_Game.StartEvent(
        new EventData{data = "あれっ？？,,Airi,Kanashimi", clickWaitFlag = true}
      );
    }
    else
    {
      UserData.flags["ItemCatHandUse_Ceiling"] = true;
      Layout_Game.StartEvent(
        new EventData{data = "猫の手お借りします！,object,Airi,Ikari", clickWaitFlag = true}
      );
      ChangeImagesByFlag();
    }
  }
}
