/*
 * Drives a close-up of a basket that holds the nail clipper item. Activation maps the child
 * objects, wires Batsu and the ItemNailClippers pickup, and hides the pickup once
 * ItemNailClippersGet is set. Taking the clippers adds item 18, which Room3_Normal_Controller
 * checks for when NailClippers1 is clicked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail6_Basket_Controller : L4_LayoutController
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
        L4_ClickEvent.SetOnClickEvent(roomGO["ItemNailClippers"], () =>
        {
            ItemNailClippersGet();

        });
        ChangeImagesByFlag();
        yield return null;
    }
    void ChangeImagesByFlag()
    {
        if (UserData.flags["ItemNailClippersGet"])
        {
            roomGO["ItemNailClippers"].SetActive(false);
        }
    }
    void ItemNailClippersGet()
    {
        // A full inventory blocks the pickup and leaves the flag false, so the clippers stay
        // visible and clickable.
        if (UserData.flags["itemMax"])
        {
            Layout_Game.IsItemMax();
            return;
        }
        Layout_Game.GetItem(18);
        UserData.flags["ItemNailClippersGet"] = true;
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "立派な爪とぎね,item_get,Airi,Normal",
                clickWaitFlag = true
            }
        });
        ChangeImagesByFlag();
    }
}
