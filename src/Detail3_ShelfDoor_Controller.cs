/*
 * Drives a close-up view of a shelf door. When the layout activates, it collects the view's child
 * objects by name into roomGO, wires click handlers, and shows or hides objects according to the
 * persistent UserData.flags. Clicking Hole with item 11 selected sets ItemForkUse. That flag must
 * be set before a click on DoorClose can set Room3_ShelfDoorOpen. Clicking ItemFishScaling adds
 * item 12 unless the inventory is full. Each handler sets its flag before calling
 * ChangeImagesByFlag, so redrawing only needs to read the flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail3_ShelfDoor_Controller : L4_LayoutController
{
    /// <summary>
    /// Static, so it still holds the dictionary from the previous activation; OnActiveLayout
    /// replaces it before any lookup.
    /// </summary>
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    public override IEnumerator OnActiveLayout()
    {
        UserData.IsDetail = true;
        // A new dictionary is assigned before GetAllGameObject runs, and roomGO takes the
        // reference afterwards, so every lookup below uses what that call stored there.
        Layout_Game.roomGO = new Dictionary<string, GameObject>();
        Layout_Game.GetAllGameObject(this.gameObject);
        roomGO = Layout_Game.roomGO;
        ChangeImagesByFlag();
        Layout_Game.SetArrow("B");
        L4_ClickEvent.SetOnClickEvent(roomGO["Batsu"], () =>
        {
            // Batsu goes back to the current room's normal view and leaves nowRoom unchanged.
            Layout_Game.ChangeRoom(UserData.nowRoom, "normal");

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["Hole"], () =>
        {
            ItemForkUse();

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["DoorClose"], () =>
        {
            ShelfDoorOpen();

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["ItemFishScaling"], () =>
        {
            ItemFishScalingGet();

        });
        ChangeImagesByFlag();
        yield return null;
    }
    void ChangeImagesByFlag()
    {
        if (UserData.flags["ItemForkUse"])
        {
            roomGO["Hole"].SetActive(false);
            roomGO["Fork"].SetActive(true);
        }
        // This is checked after the fork block, so the states build in order: the fork swaps Hole
        // for Fork, then the open door replaces DoorClose with DoorOpen.
        if (UserData.flags["Room3_ShelfDoorOpen"])
        {
            roomGO["DoorClose"].SetActive(false);
            roomGO["DoorOpen"].SetActive(true);
        }
        if (UserData.flags["ItemFishScalingGet"])
        {
            roomGO["ItemFishScaling"].SetActive(false);
        }
    }
    void ItemForkUse()
    {
        // With any other item selected, only a dialogue line plays and no flag or item changes.
        if (UserData.selectedItem != 11)
        {
            Layout_Game.StartEvent(new EventData[] {
                new EventData { data = "困ったな…開かないよ,,Airi,Komari", clickWaitFlag = true }
            });
            return;
        }
        Layout_Game.UseItem(11);
        UserData.flags["ItemForkUse"] = true;
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "あっ、鍵が外れたみたい♪,key_open,Airi,Warai",
                clickWaitFlag = true
            }
        });
        ChangeImagesByFlag();
    }
    void ShelfDoorOpen()
    {
        // Clicking the closed door before the fork is used does nothing, not even a message.
        if (!UserData.flags["ItemForkUse"])
        {
            return;
        }
        UserData.flags["Room3_ShelfDoorOpen"] = true;
        ChangeImagesByFlag();
    }
    void ItemFishScalingGet()
    {
        // With a full inventory nothing is taken and ItemFishScalingGet stays false, so the item
        // stays visible and can be clicked again.
        if (UserData.flags["itemMax"])
        {
            Layout_Game.IsItemMax();
            return;
        }
        Layout_Game.GetItem(12);
        UserData.flags["ItemFishScalingGet"] = true;
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "お魚の形してる…何だろ？,item_get,Airi,Normal",
                clickWaitFlag = true
            }
        });
        ChangeImagesByFlag();
    }
}
