/*
 * Drives the main view of room 3. Activation maps its child objects, loads a sprite manager
 * prefab, and wires clicks that lead to room 2 or open the Shelf and Table close-ups.
 * ChangeImagesByFlag redraws the room from flags set both here and in other views, such as the can
 * taken from the table and the fork and door on the shelf, so progress made elsewhere appears when
 * this layout activates. The local handlers form a chain: item 18 on NailClippers1 brings out
 * Cat1, item 17 given to Cat1 swaps it for Cat2, and ItemCatBoard, shown once ItemToyUse is set,
 * yields item 33.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Room3_Normal_Controller : L4_LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private SpriteManager roomSpriteManager;
    public override IEnumerator OnActiveLayout()
    {
        UserData.IsDetail = true;
        Layout_Game.roomGO = new Dictionary<string, GameObject>();
        Layout_Game.GetAllGameObject(this.gameObject);
        roomGO = Layout_Game.roomGO;
        roomSpriteManager = L4_Asset.LoadPrefab("Room3_1Sprite_SpriteManager").GetComponent<SpriteManager>();

        Layout_Game.SetArrow("R");
        L4_ClickEvent.SetOnClickEvent(roomGO["DoorClose"], () =>
        {
            // The door sets nowRoom before ChangeRoom so it leads to room 2's normal view. Shelf
            // and Table keep nowRoom and open a named close-up of this room instead.
            UserData.nowRoom = 2;
            Layout_Game.ChangeRoom(UserData.nowRoom, "normal");

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["Shelf"], () =>
        {
            Layout_Game.ChangeRoom(UserData.nowRoom, "Shelf");

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["Table"], () =>
        {
            Layout_Game.ChangeRoom(UserData.nowRoom, "Table");

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["NailClippers1"], () =>
        {
            ItemNailClippersUse();

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["Cat1"], () =>
        {
            ItemKatsuobushi2Get();

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["Cat2"], () =>
        {
            Layout_Game.StartEvent(new EventData[] {
                new EventData {
                    data = "気持ちいいにゃ～,,Cat,Tumetogi2",
                    clickWaitFlag = true
                }
            });
        });
        L4_ClickEvent.SetOnClickEvent(roomGO["ItemCatBoard"], () =>
        {
            ItemCatBoard2Get();

        });
        ChangeImagesByFlag();
        yield return null;
    }
    void ChangeImagesByFlag()
    {
        if (UserData.flags["ItemCanGet"])
        {
            roomGO["ItemCatCan"].SetActive(false);
        }
        // The shelf states are stacked. The fork flag swaps object 1 for object 2, and the door
        // flag, checked afterwards, swaps 2 for 3, so with both flags set only object 3 is shown.
        if (UserData.flags["ItemForkUse"])
        {
            roomGO["ShelfMiddleObject1"].SetActive(false);
            roomGO["ShelfMiddleObject2"].SetActive(true);
        }
        if (UserData.flags["Room3_ShelfDoorOpen"])
        {
            roomGO["ShelfMiddleObject2"].SetActive(false);
            roomGO["ShelfMiddleObject3"].SetActive(true);
        }
        // Cat1 appears only after the clippers are used, and the later ItemKatsuobushi2Get block
        // replaces it with Cat2.
        if (UserData.flags["ItemNailClippersUse"])
        {
            roomGO["NailClippers1"].SetActive(false);
            roomGO["NailClippers2"].SetActive(true);
            roomGO["Cat1"].SetActive(true);
        }
        if (UserData.flags["ItemKatsuobushi2Get"])
        {
            roomGO["Cat1"].SetActive(false);
            roomGO["Cat2"].SetActive(true);
        }
        if (UserData.flags["ItemToyUse"])
        {
            roomGO["ShelfCat"].SetActive(false);
            roomGO["ItemCatBoard"].SetActive(true);
        }
        if (UserData.flags["ItemCatBoard2Get"])
        {
            roomGO["ItemCatBoard"].SetActive(false);
        }
    }
    void ItemNailClippersUse()
    {
        // With any other item selected, only an observation line plays and nothing changes.
        if (UserData.selectedItem != 18)
        {
            Layout_Game.StartEvent(new EventData[] {
                new EventData { data = "よく見るとひっかき傷がいっぱいあるわね,,Airi,Odoroki", clickWaitFlag = true }
            });
            return;
        }
        Layout_Game.UseItem(18);
        UserData.flags["ItemNailClippersUse"] = true;
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "爪研ぐにゃ～,,Cat,Tumetogi1",
                clickWaitFlag = true
            }
        });
        ChangeImagesByFlag();
    }
    void ItemKatsuobushi2Get()
    {
        // Without item 17 selected, the cat says one of two lines depending on whether it has
        // already been given the item.
        if (UserData.selectedItem != 17)
        {
            if (!UserData.flags["ItemKatsuobushi2Get"])
            {
                Layout_Game.StartEvent(new EventData[] {
                    new EventData {
                        data = "何で家の柱で爪を研ぐと飼い主さんは怒るのかにゃ？,,Cat,Tumetogi1",
                        clickWaitFlag = true
                    }
                });
            }
            else
            {
                Layout_Game.StartEvent(new EventData[] {
                    new EventData {
                        data = "気持ちいいにゃ～,,Cat,Tumetogi2",
                        clickWaitFlag = true
                    }
                });
            }
            return;
        }
        // A full inventory stops the exchange before the story opens or item 17 is consumed.
        if (UserData.flags["itemMax"])
        {
            Layout_Game.IsItemMax();
            return;
        }
        // Story 15 is opened and marked as shown before item 17 is consumed and Cat1 is swapped
        // for Cat2.
        Layout_Game.OpenStory(15);
        UserData.flags["ShowStory15"] = true;
        Layout_Game.UseItem(17);
        UserData.flags["ItemKatsuobushi2Get"] = true;
        ChangeImagesByFlag();
    }
    void ItemCatBoard2Get()
    {
        // A full inventory leaves ItemCatBoard2Get false, so the board stays shown and clickable.
        if (UserData.flags["itemMax"])
        {
            Layout_Game.IsItemMax();
            return;
        }
        Layout_Game.GetItem(33);
        UserData.flags["ItemCatBoard2Get"] = true;
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "あれ？この板さっきも見たような…,item_get,Airi,Normal",
                clickWaitFlag = true
            }
        });
        ChangeImagesByFlag();
    }
}
