/*
 * Shows the item named by Layout_Game.popItemNumber, image and name, on top of the game room. When
 * the item can be combined, tapping its image with the matching partner selected removes both,
 * grants the combined item and flags it. Four of the combined items also start a one-line dialogue
 * event. A second View while the popup is open only refreshes its contents.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Popup_GetItem : L4_LayoutController
{
  static GameObject popupGO;
  static Transform TF;
  static SpriteManager spriteManager;
  static ItemSettingBase itemData;
  static int count;

  public static void View()
  {

    // An open popup is reused, its image and name reloaded for the current popItemNumber.
    if (popupGO != null)
    {
      ChangeImage();
      return;
    }

    popupGO = L4_Asset.Instantiate("Popup_GetItem");
    popupGO.transform.parent = L4_LayoutRoot.TF;
    // The second assignment wins, so the popup ends up under the game room, not the layout root.
    popupGO.transform.parent = Layout_Game.GO["Room"].transform;
  }

  void Hide()
  {
    // The tap prompt area in the game screen is hidden with the popup.
    Layout_Game.GO["TapTextArea"].SetActive(false);
    Destroy(gameObject);
  }

  public override IEnumerator OnActiveLayout()
  {
    // ChangeImage is static and uses this field, so the game's sprite manager must be stored
    // before the first call below.
    spriteManager = Layout_Game.spriteManager;

    ChangeImage();

    L4_ClickEvent.SetOnClickEvent(Find("BackAlpha"), () =>
    {
      Hide();
    }, false);

    yield return null;
  }

  static void ChangeImage()
  {
    // The item is chosen by Layout_Game.popItemNumber, which callers set before View.
    itemData = ItemSetting.GetItemData(Layout_Game.popItemNumber);

    popupGO.transform.Find("ItemImage").GetComponent<SpriteRenderer>().sprite = spriteManager.GetSprite("ItemGet_" + itemData.itemNumber);
    popupGO.transform.Find("ItemName/Name").GetComponent<TMPro.TextMeshPro>().text = itemData.itemName;

    // Only combinable items get a tap handler on their image.
    if(itemData.isSynthesis)
    {
      L4_ClickEvent.SetOnClickEvent(popupGO.transform.Find("ItemImage"),() =>
      {
        ItemSynthesis();
      },false);
    }
  }

  static void ItemSynthesis()
  {
    // Does nothing unless the selected item is exactly this item's partner.
    if(UserData.selectedItem != itemData.synthesisNumber)
    {
      return;
    }

    // Both inputs are removed before the result is added, and popItemNumber then points at the
    // result.
    Layout_Game.LostItem(itemData.itemNumber);
    Layout_Game.LostItem(itemData.synthesisNumber);
    Layout_Game.GetItem(itemData.completionNumber);
    // The flag key is built from the result number, e.g. "ItemSynthesis21Get" for item 21.
    UserData.flags["ItemSynthesis" + itemData.completionNumber + "Get"] = true;
    Layout_Game.popItemNumber = itemData.completionNumber;

    // 猫のしっぽブラシを作る時
    if(itemData.itemNumber == 6)
    {
      List<EventData> eventList = new List<EventData>
      {
        new EventData{data = "ピカピカになりました～♪,item_get,Airi,Warai", clickWaitFlag = true}
      };

      Layout_Game.StartEvent(eventList.ToArray());
    }
    // 猫用スポット照明を作る時
    else if(itemData.itemNumber == 7)
    {
      List<EventData> eventList = new List<EventData>
      {
        new EventData{data = "これさえあれば猫まっしぐらね！,item_get,Airi,Normal", clickWaitFlag = true}
      };

      Layout_Game.StartEvent(eventList.ToArray());

    }
    // ねこまんまを作る時
    else if(itemData.itemNumber == 21)
    {
      List<EventData> eventList = new List<EventData>
      {
        new EventData{data = "じゃーん！愛里特製ねこまんま完成～♪,item_get,Airi,Warai", clickWaitFlag = true}
      };

      Layout_Game.StartEvent(eventList.ToArray());
    }
    // 毛玉を入手した時
    else if(itemData.itemNumber == 32)
    {
      List<EventData> eventList = new List<EventData>
      {
        new EventData{data = "どんな猫もイチコロよ！,item_get,Airi,Warai", clickWaitFlag = true}
      };

      Layout_Game.StartEvent(eventList.ToArray());
    }
  }
}
