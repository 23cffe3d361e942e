/*
 * Shows a table close-up with two items to collect and a cushion that can be flipped between two
 * positions. Item pickups check the itemMax flag, grant items 23 and 24, and set flags that hide
 * them here and in the room view. The cushion state lives only in a field that is reset on each
 * activation, so it is not kept in UserData.flags and always starts at Cushion1.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using TMPro;

public class Detail9_Table_Controller : L4_LayoutController
{
  static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

  /// <summary>
  /// False shows Cushion1 and true shows Cushion2. Both objects share the same click handler, so
  /// each click flips the state.
  /// </summary>
  bool isMove;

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
    
    L4_ClickEvent.SetOnClickEvent(roomGO["ItemBinoculars"],() => {
      ItemBinocularsGet();
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["ItemCatBoard"],() => {
      ItemCatBoardGet();
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["Cushion1"],() => {
      MoveCushion();
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["Cushion2"],() => {
      MoveCushion();
    });

    isMove = false;
    ChangeImagesByFlag();

    yield return null;
  }
  private void ChangeImagesByFlag()
  {
    if(UserData.flags["ItemBinocularsGet"])
    {
      roomGO["ItemBinoculars"].SetActive(false);
    }
    if(UserData.flags["ItemCatBoardGet"])
    {
      roomGO["ItemCatBoard"].SetActive(false);
    }
    // Both objects are set on every call, so exactly one cushion is active whatever the previous
    // state.
    if(!isMove){
      roomGO["Cushion1"].SetActive(true);
      roomGO["Cushion2"].SetActive(false);
    }else
    {
      roomGO["Cushion1"].SetActive(false);
      roomGO["Cushion2"].SetActive(true);
    }
  }

  private void ItemBinocularsGet()
  {
    if(UserData.flags["itemMax"]){
      Layout_Game.IsItemMax();
      return;
    }
    Layout_Game.GetItem(23);
    UserData.flags["ItemBinocularsGet"] = true;
    Layout_Game.StartEvent(
      new EventData{data = "これなら遠くのものまではっきり見えそう,item_get,Airi,Warai", clickWaitFlag = true}
    );
    ChangeImagesByFlag();
  }

  private void ItemCatBoardGet()
  {
    if(UserData.flags["itemMax"]){
      Layout_Game.IsItemMax();
      return;
    }
    Layout_Game.GetItem(24);
    UserData.flags["ItemCatBoardGet"] = true;
    Layout_Game.StartEvent(
      new EventData{data = "猫の絵が描いてあるわ,item_get,Airi,Normal", clickWaitFlag = true}
    );
    ChangeImagesByFlag();
  }

  private void MoveCushion()
  {
    if(!isMove)
    {
      isMove = true;
    }
    else
    {
      isMove = false;
    }
    ChangeImagesByFlag();
  }
}
