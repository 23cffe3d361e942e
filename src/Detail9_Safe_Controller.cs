/*
 * Runs a three-step safe sequence gated by flags. Using item 12 on the hole sets
 * ItemFishScalingUse and shows the fitted handle. Only then does clicking the closed door set
 * SafeDoorOpen. Only with the door open does the blue button set OnClickButton, which hides the
 * button; the ceiling and room views read this flag to change their text and unlock the ceiling
 * door.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using TMPro;

public class Detail9_Safe_Controller : L4_LayoutController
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

    L4_ClickEvent.SetOnClickEvent(roomGO["SafeDoorHole"],() => {
      ItemFishScalingUse();
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["SafeDoorClose"],() => {
      SafeDoorOpen();
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["ButtonBlue"],() => {
      OnClickButton();
    });

    ChangeImagesByFlag();

    yield return null;
  }
  private void ChangeImagesByFlag()
  {
    if(UserData.flags["ItemFishScalingUse"])
    {
      roomGO["SafeDoorHole"].SetActive(false);
      roomGO["FishScaling"].SetActive(true);
    }
    if(UserData.flags["SafeDoorOpen"])
    {
      roomGO["SafeDoorClose"].SetActive(false);
      roomGO["SafeDoorOpen"].SetActive(true);
    }
    if(UserData.flags["OnClickButton"])
    {
      roomGO["ButtonBlue"].SetActive(false);
    }
  }

  private void ItemFishScalingUse()
  {
    if(UserData.selectedItem != 12)
    {
      Layout_Game.StartEvent(
        new EventData{data = "取っ手はどこにあるのかしら？,,Airi,Komari", clickWaitFlag = true}
      );
      return;
    }
    // The item is consumed before the flag is set. The flag is what lets SafeDoorOpen proceed and
    // swaps the bookshelf's safe door.
    Layout_Game.UseItem(12);
    UserData.flags["ItemFishScalingUse"] = true;
    Layout_Game.StartEvent(
      new EventData{data = "やっぱりね！ピッタリ♪,mono_in,Airi,Warai", clickWaitFlag = true}
    );
    ChangeImagesByFlag();
  }

  private void SafeDoorOpen()
  {
    // Clicks on the closed door before the handle is in place do nothing and play no event.
    if(!(UserData.flags["ItemFishScalingUse"])){
      return;
    }
    UserData.flags["SafeDoorOpen"] = true;
    ChangeImagesByFlag();
  }

  private void OnClickButton()
  {
    if(!(UserData.flags["SafeDoorOpen"])){
      return;
    }
    Layout_Game.StartEvent(
      new EventData{data = "ポチっとな♪,mono_in,Airi,Warai", clickWaitFlag = true}
    );
    UserData.flags["OnClickButton"] = true;
    ChangeImagesByFlag();
  }
}
