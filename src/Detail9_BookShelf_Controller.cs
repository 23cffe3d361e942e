/*
 * Shows a bookshelf close-up with a cat-hand item to collect and a safe door that opens the safe
 * view. Pickup is refused when the itemMax flag is set. Otherwise item 25 is granted and its flag
 * hides the pickup. Once the safe view sets ItemFishScalingUse, the first safe door object is
 * swapped for the second, and both lead to the same view.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using TMPro;

public class Detail9_BookShelf_Controller : L4_LayoutController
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

    L4_ClickEvent.SetOnClickEvent(roomGO["SafeDoor1"],() => {
      Layout_Game.ChangeRoom(UserData.nowRoom, "Safe");
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["SafeDoor2"],() => {
      Layout_Game.ChangeRoom(UserData.nowRoom, "Safe");
    });
    
    L4_ClickEvent.SetOnClickEvent(roomGO["CatHand"],() => {
      ItemCatHandGet();
    });

    ChangeImagesByFlag();

    yield return null;
  }
  private void ChangeImagesByFlag()
  {
    if(UserData.flags["ItemCatHandGet"])
    {
      roomGO["CatHand"].SetActive(false);
    }
    if(UserData.flags["ItemFishScalingUse"])
    {
      roomGO["SafeDoor1"].SetActive(false);
      roomGO["SafeDoor2"].SetActive(true);
    }
  }

  private void ItemCatHandGet()
  {
    if(UserData.flags["itemMax"]){
      Layout_Game.IsItemMax();
      return;
    }
    // Item 25 is the item the ceiling view requires to be selected.
    Layout_Game.GetItem(25);
    UserData.flags["ItemCatHandGet"] = true;
    Layout_Game.StartEvent(
      new EventData{data = "これぞまさに「猫の手も借りたい」ね,item_get,Airi,Warai", clickWaitFlag = true}
    );
    ChangeImagesByFlag();
  }
}
