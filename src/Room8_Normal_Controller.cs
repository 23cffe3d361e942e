/*
 * Shows the room 8 overview, whose poster, chest and shelf objects switch to their close-up views.
 * Its image state comes only from flags: the shelf puzzle and the shoe pickup, plus the chest
 * quest and the ItemKatsuobushiGet pickup.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using TMPro;

public class Room8_Normal_Controller : L4_LayoutController
{
  static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

  SpriteManager roomSpriteManager;

  public override IEnumerator OnActiveLayout()
  {
    UserData.IsDetail = false;

    Layout_Game.roomGO = new Dictionary<string, GameObject>();
    Layout_Game.GetAllGameObject(this.gameObject);
    roomGO = Layout_Game.roomGO;
    roomSpriteManager = L4_Asset.LoadPrefab("Room8_1Sprite_SpriteManager").GetComponent<SpriteManager>();

    Layout_Game.SetArrow("B");

    L4_ClickEvent.SetOnClickEvent(roomGO["Poster"],() => {
      Layout_Game.ChangeRoom(UserData.nowRoom, "Poster");
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["Chest"],() => {
      Layout_Game.ChangeRoom(UserData.nowRoom, "Chest");
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["Shelf"],() => {
      Layout_Game.ChangeRoom(UserData.nowRoom, "Shelf");
    });

    ChangeImagesByFlag();

    yield return null;
  }
  private void ChangeImagesByFlag()
  {
    // Checks run in order and later ones override earlier ones. With both Room8_QuestShelf and
    // ItemShoesGet set, Shoes is shown and then hidden. Likewise, ChestHole2 ends inactive once
    // ItemKatsuobushiGet is set.
    if(UserData.flags["Room8_QuestShelf"]){
      roomGO["ShelfDoor"].SetActive(false);
      roomGO["Shoes"].SetActive(true);
    }
    if(UserData.flags["ItemShoesGet"]){
      roomGO["Shoes"].SetActive(false);
    }
    if(UserData.flags["Room8_QuestCest"]){
      roomGO["ChestHole1"].SetActive(false);
      roomGO["ChestHole2"].SetActive(true);
    }
    if(UserData.flags["ItemKatsuobushiGet"]){
      roomGO["ChestHole2"].SetActive(false);
      roomGO["ChestHole3"].SetActive(true);
    }
  }
}
