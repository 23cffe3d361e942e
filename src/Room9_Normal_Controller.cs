/*
 * Shows the room 9 overview, which links to the bookshelf, ceiling and table close-ups and runs a
 * chain of cat interactions. Using item 28 on Cat1 sets ItemWhistleUse and shows Cat3. Clicking
 * Cat3 opens story 13 and sets GoTencho, which reveals a ticket, and picking that up grants item
 * 29. The ceiling's ItemCatHandUse_Ceiling flag opens the door and shows a ladder that moves the
 * player to room 1.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using TMPro;

public class Room9_Normal_Controller : L4_LayoutController
{
  static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

  SpriteManager roomSpriteManager;

  public override IEnumerator OnActiveLayout()
  {
    UserData.IsDetail = false;

    Layout_Game.roomGO = new Dictionary<string, GameObject>();
    Layout_Game.GetAllGameObject(this.gameObject);
    roomGO = Layout_Game.roomGO;
    roomSpriteManager = L4_Asset.LoadPrefab("Room9_1Sprite_SpriteManager").GetComponent<SpriteManager>();

    Layout_Game.SetArrow("B");

    L4_ClickEvent.SetOnClickEvent(roomGO["Ladder"],() => {
      // nowRoom is set before ChangeRoom so the switch uses room 1 rather than the current room.
      UserData.nowRoom = 1;
      Layout_Game.ChangeRoom(UserData.nowRoom, "normal");
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["BookShelf"],() => {
      Layout_Game.ChangeRoom(UserData.nowRoom, "BookShelf");
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["DoorClose"],() => {
      Layout_Game.ChangeRoom(UserData.nowRoom, "Ceiling");
    });
    
    L4_ClickEvent.SetOnClickEvent(roomGO["Table"],() => {
      Layout_Game.ChangeRoom(UserData.nowRoom, "Table");
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["Cat1"],() => {
      ItemWhistleUse();
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["Cat3"],() => {
      GoTencho();
    });
    
    L4_ClickEvent.SetOnClickEvent(roomGO["ItemTicket"],() => {
      ItemTicket2Get();
    });

    ChangeImagesByFlag();

    yield return null;
  }
  private void ChangeImagesByFlag()
  {
    if(UserData.flags["ItemBinocularsGet"])
    {
      roomGO["Binoculars"].SetActive(false);
    }
    if(UserData.flags["ItemCatBoardGet"])
    {
      roomGO["ItemCatBoard"].SetActive(false);
    }
    // OnClickButton is set in the safe view, and this mirrors the ceiling view's text swap.
    if(UserData.flags["OnClickButton"]){
      roomGO["Text1"].SetActive(false);
      roomGO["Text2"].SetActive(true);
    }
    if(UserData.flags["ItemCatHandUse_Ceiling"]){
      roomGO["DoorClose"].SetActive(false);
      roomGO["DoorOpen"].SetActive(true);
      roomGO["Ladder"].SetActive(true);
    }
    // Order matters here. With GoTencho set, Cat3 is first shown by the whistle check and then
    // hidden again, leaving ItemTicket, which ItemTicket2Get hides in turn.
    if(UserData.flags["ItemWhistleUse"]){
      roomGO["Cat1"].SetActive(false);
      roomGO["Cat3"].SetActive(true);
    }
    if(UserData.flags["GoTencho"]){
      roomGO["Cat3"].SetActive(false);
      roomGO["ItemTicket"].SetActive(true);
    }
    if(UserData.flags["ItemTicket2Get"])
    {
      roomGO["ItemTicket"].SetActive(false);
    }
  }

  private void ItemWhistleUse()
  {
    if(UserData.selectedItem != 28)
    {
      // Without item 28 selected, two dialogue entries are passed in one call and no flag changes.
      Layout_Game.StartEvent(
        new EventData{data = "う～んもう食べられないにゃ～,,Cat,Tencho2", clickWaitFlag = true}
        ,new EventData{data = "ダメだわ全然起きない！,,Airi,Komari", clickWaitFlag = true}
      );
      return;
    }
    Layout_Game.UseItem(28);
    UserData.flags["ItemWhistleUse"] = true;
    Layout_Game.StartEvent(
      new EventData{data = "起きなさ～い,whistle,Airi,Ikari", clickWaitFlag = true}
    );
    ChangeImagesByFlag();
  }

  private void GoTencho()
  {
    // GoTencho is set right after the story is opened, and the redraw swaps Cat3 for the ticket.
    Layout_Game.OpenStory(13);
    UserData.flags["ShowStory13"] = true;
    UserData.flags["GoTencho"] = true;
    ChangeImagesByFlag();
  }

  private void ItemTicket2Get()
  {
    if(UserData.flags["itemMax"]){
      Layout_Game.IsItemMax();
      return;
    }
    Layout_Game.GetItem(29);
    UserData.flags["ItemTicket2Get"] = true;
    Layout_Game.StartEvent(
      new EventData{data = "よし！もう一回運試しよ！,item_get,Airi,Ikari", clickWaitFlag = true}
    );
    ChangeImagesByFlag();
  }
}
