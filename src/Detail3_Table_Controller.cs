/*
 * Drives a close-up of a table from which the can item is collected. Activation maps the view's
 * child objects by name, wires the Batsu close button and the ItemCan pickup, and hides ItemCan
 * once UserData.flags["ItemCanGet"] is set. Because the flag persists, the can is already hidden
 * on later visits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail3_Table_Controller : L4_LayoutController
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
        L4_ClickEvent.SetOnClickEvent(roomGO["ItemCan"], () =>
        {
            ItemCanGet();

        });
        ChangeImagesByFlag();
        yield return null;
    }
    void ChangeImagesByFlag()
    {
        if (UserData.flags["ItemCanGet"])
        {
            roomGO["ItemCan"].SetActive(false);
        }
    }
    void ItemCanGet()
    {
        // A full inventory blocks the pickup and leaves ItemCanGet false, so the can stays shown
        // and clickable for a later try.
        if (UserData.flags["itemMax"])
        {
            Layout_Game.IsItemMax();
            return;
        }
        Layout_Game.GetItem(4);
        UserData.flags["ItemCanGet"] = true;
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "あっこの猫缶ウチでも使ってやつだ！,item_get,Airi,Normal",
                clickWaitFlag = true
            }
        });
        ChangeImagesByFlag();
    }
}
