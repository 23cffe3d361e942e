/*
 * Drives the main view of room 4, with a door and a shop counter. The door leads to room 7 once
 * ItemMetalParts2Use is set, which happens in the door close-up; before that, it opens that
 * close-up. Clicking CounterCat with item 1 selected consumes the item, sets ItemCoinUse_Cat and
 * plays a two-step exchange with the shop cat.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Room4_Normal_Controller : L4_LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private SpriteManager roomSpriteManager;
    public override IEnumerator OnActiveLayout()
    {
        UserData.IsDetail = false;
        Layout_Game.roomGO = new Dictionary<string, GameObject>();
        Layout_Game.GetAllGameObject(this.gameObject);
        roomGO = Layout_Game.roomGO;
        roomSpriteManager = L4_Asset.LoadPrefab("Room4_1Sprite_SpriteManager").GetComponent<SpriteManager>();

        Layout_Game.SetArrow("LR");
        L4_ClickEvent.SetOnClickEvent(roomGO["DoorClose"], () =>
        {
            // This is the same flag the KeyHole in Detail4_Door_Controller sets, so once the door
            // is unlocked, both this click and the close-up go straight to room 7.
            if (UserData.flags["ItemMetalParts2Use"])
            {
                UserData.nowRoom = 7;
                Layout_Game.ChangeRoom(UserData.nowRoom, "normal");
            }
            else
            {
                Layout_Game.ChangeRoom(UserData.nowRoom, "Door");
            }

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["CounterCat"], () =>
        {
            ItemCoinUse();

        });
        ChangeImagesByFlag();
        yield return null;
    }
    void ChangeImagesByFlag()
    {
    }
    void ItemCoinUse()
    {
        // Without item 1 selected, only the clerk's line plays; no flag or item changes.
        if (UserData.selectedItem != 1)
        {
            Layout_Game.StartEvent(new EventData[] {
                new EventData { data = "ゆっくりごらんになってにゃ～,,Cat,TeninB", clickWaitFlag = true }
            });
            return;
        }
        Layout_Game.UseItem(1);
        UserData.flags["ItemCoinUse_Cat"] = true;
        // The second event step carries itemGet with getItemNumber 5, so item 5 is handed over
        // through the event rather than by a GetItem call here.
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "あの～、ヤスリをもらえますか？,,Airi,Normal",
                clickWaitFlag = true
            },
            new EventData {
                data = "毎度ありがとにゃ～,item_get,Cat,TeninB",
                clickWaitFlag = true,
                itemGet = true,
                getItemNumber = 5
            }
        });
        ChangeImagesByFlag();
    }
}
