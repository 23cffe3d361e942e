/*
 * Drives a close-up of a locked door. The KeyHole click is a two-step gate. Until
 * ItemMetalParts2Use is set, it runs the unlock check, which consumes item 10 when that item is
 * selected, sets the flag and swaps DoorKnob1 for DoorKnob2. After that, the same click sets
 * nowRoom to 7 and moves there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail4_Door_Controller : L4_LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    public override IEnumerator OnActiveLayout()
    {
        UserData.IsDetail = true;
        Layout_Game.roomGO = new Dictionary<string, GameObject>();
        Layout_Game.GetAllGameObject(this.gameObject);
        roomGO = Layout_Game.roomGO;
        ChangeImagesByFlag();
        Layout_Game.SetArrow("B");
        L4_ClickEvent.SetOnClickEvent(roomGO["Batsu"], () =>
        {
            Layout_Game.ChangeRoom(UserData.nowRoom, "normal");

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["KeyHole"], () =>
        {
            // The flag is read before the branch, so the click that unlocks the door does not also
            // move the player; reaching room 7 takes a second click.
            if (!UserData.flags["ItemMetalParts2Use"])
            {
                ItemMetalParts2Use();
            }
            else
            {
                UserData.nowRoom = 7;
                Layout_Game.ChangeRoom(UserData.nowRoom, "normal");
            }

        });
        ChangeImagesByFlag();
        yield return null;
    }
    void ChangeImagesByFlag()
    {
        if (UserData.flags["ItemMetalParts2Use"])
        {
            roomGO["DoorKnob1"].SetActive(false);
            roomGO["DoorKnob2"].SetActive(true);
        }
    }
    void ItemMetalParts2Use()
    {
        // Without item 10 selected, only the locked-door line plays; the flag stays false and the
        // knob images do not change.
        if (UserData.selectedItem != 10)
        {
            Layout_Game.StartEvent(new EventData[] {
                new EventData { data = "鍵がかかってるみたい…,,Airi,Kanashimi", clickWaitFlag = true }
            });
            return;
        }
        Layout_Game.UseItem(10);
        UserData.flags["ItemMetalParts2Use"] = true;
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "えっうそ！開いちゃった！,key_open,Airi,Odoroki",
                clickWaitFlag = true
            }
        });
        ChangeImagesByFlag();
    }
}
