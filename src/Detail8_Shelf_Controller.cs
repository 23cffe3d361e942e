/*
 * Runs a four-panel combination puzzle in a shelf close-up. Each panel click steps that panel's
 * value through 1 to 6 and redraws all four sprites from the shared sprite manager. Pressing OK
 * compares the values to a fixed answer. A wrong answer plays a failure event and resets the
 * panels. A right answer sets Room8_QuestShelf, which hides the closed door and reveals shoes that
 * can be picked up once.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using TMPro;

public class Detail8_Shelf_Controller : L4_LayoutController
{
  static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

  SpriteManager roomSpriteManager;
  SpriteRenderer panel1SR;
  SpriteRenderer panel2SR;
  SpriteRenderer panel3SR;
  SpriteRenderer panel4SR;

  /// <summary>
  /// Index 0 is never changed by a click and stays 0, so only indices 1 to 4 map to Panel_1 to
  /// Panel_4.
  /// </summary>
  int[] answer = new int[5];
  /// <summary>
  /// Index 0 matches the fixed 0 in answer, so the panels must read 2, 4, 6, 3. From the reset
  /// state of all 1s, that takes 1, 3, 5 and 2 clicks.
  /// </summary>
  int[] correctAnswer = { 0, 2, 4, 6, 3 };
  bool isEqual = true;

  public override IEnumerator OnActiveLayout()
  {
    UserData.IsDetail = true;

    Layout_Game.roomGO = new Dictionary<string, GameObject>();
    Layout_Game.GetAllGameObject(this.gameObject);
    roomGO = Layout_Game.roomGO;
    roomSpriteManager = L4_Asset.LoadPrefab("Room8_1Sprite_SpriteManager").GetComponent<SpriteManager>();

    ChangeImagesByFlag();
    Layout_Game.SetArrow("B");
    // The renderers are looked up before Reset runs below, because Reset writes sprites to them.
    panel1SR = roomGO["Panel_1"].GetComponent<SpriteRenderer>();
    panel2SR = roomGO["Panel_2"].GetComponent<SpriteRenderer>();
    panel3SR = roomGO["Panel_3"].GetComponent<SpriteRenderer>();
    panel4SR = roomGO["Panel_4"].GetComponent<SpriteRenderer>();

    L4_ClickEvent.SetOnClickEvent(roomGO["Batsu"],() => {
      Layout_Game.ChangeRoom(UserData.nowRoom, "normal");
    });

    L4_ClickEvent.SetOnClickEvent(roomGO["ItemShoes"],() => {
      ItemShoesGet();
    });

    for(int i = 1;i <= 4;i++)
    {
      // Copying the loop variable gives each closure its own panel number instead of the final
      // loop value.
      int i_Copy = i;
      L4_ClickEvent.SetOnClickEvent(roomGO["Panel_" + i_Copy], () => {
      OnClickPanel(i_Copy);
    }, true
    );
    }
    L4_ClickEvent.SetOnClickEvent(roomGO["ButtonOK"],() => {
      AnswerCheck();
    });

    Reset();
    ChangeImagesByFlag();

    yield return null;
  }
  private void ChangeImagesByFlag()
  {
    if(UserData.flags["Room8_QuestShelf"]){
      roomGO["DoorClose"].SetActive(false);
      roomGO["ItemShoes"].SetActive(true);
    }
    if(UserData.flags["ItemShoesGet"]){
      roomGO["ItemShoes"].SetActive(false);
    }
  }

  private void ItemShoesGet()
  {
    if(UserData.flags["itemMax"]){
      Layout_Game.IsItemMax();
      return;
    }
    Layout_Game.GetItem(15);
    UserData.flags["ItemShoesGet"] = true;
    Layout_Game.StartEvent(
      new EventData{data = "何で長靴がこんな所に…,item_get,Airi,Komari", clickWaitFlag = true}
    );
    ChangeImagesByFlag();
  }

  void Reset()
  {
    answer = new int[] { 0, 1, 1, 1, 1 };
    panel1SR.sprite = roomSpriteManager.GetSprite("Shelf_Panel_" + answer[1]);
    panel2SR.sprite = roomSpriteManager.GetSprite("Shelf_Panel_" + answer[2]);
    panel3SR.sprite = roomSpriteManager.GetSprite("Shelf_Panel_" + answer[3]);
    panel4SR.sprite = roomSpriteManager.GetSprite("Shelf_Panel_" + answer[4]);
    isEqual = true;
  }

  void OnClickPanel(int buttonNumber)
  {
    // Values wrap, so a panel at 6 goes back to 1 and six clicks return it to where it started.
    if (answer[buttonNumber] < 6)
    {
      answer[buttonNumber]++;
    }
    else
    {
      answer[buttonNumber] = 1;
    }
    panel1SR.sprite = roomSpriteManager.GetSprite("Shelf_Panel_" + answer[1]);
    panel2SR.sprite = roomSpriteManager.GetSprite("Shelf_Panel_" + answer[2]);
    panel3SR.sprite = roomSpriteManager.GetSprite("Shelf_Panel_" + answer[3]);
    panel4SR.sprite = roomSpriteManager.GetSprite("Shelf_Panel_" + answer[4]);
  }

  void AnswerCheck()
  {
    // isEqual starts true from Reset and is only set false here. The first mismatch stops the
    // loop.
    for (int i = 0; i <= answer.Length - 1; i++)
    {
      if(!(correctAnswer[i].Equals(answer[i])))
      {
        isEqual = false;
        break;
      }
    }

    if (!isEqual)
    {
      Layout_Game.StartEvent(
        new EventData{data = "間違えちゃったみたい,hazure,Airi,Kanashimi", clickWaitFlag = true}
      );
      // A wrong answer clears all panels back to 1 and restores isEqual.
      Reset();
    }
    else
    {
      Layout_Game.StartEvent(
        new EventData{data = "いえ～い大正解！,answer,Airi,Warai", clickWaitFlag = true}
      );
      UserData.flags["Room8_QuestShelf"] = true;
      ChangeImagesByFlag();
    }
  }
}
