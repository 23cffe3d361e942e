/*
 * Drives a close-up of a menu with a single interaction. Clicking DetailBase plays one line of
 * dialogue, and Batsu returns to the current room's normal view. No flags are read or written, and
 * ChangeImagesByFlag is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail6_Menu_Controller : L4_LayoutController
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
        L4_ClickEvent.SetOnClickEvent(roomGO["DetailBase"], () =>
        {
            OnClickMenu();

        });
        ChangeImagesByFlag();
        yield return null;
    }
    void ChangeImagesByFlag()
    {
    }
    /// <summary>
    /// There is no condition and no state change, so the same line plays on every click.
    /// </summary>
    void OnClickMenu()
    {
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "ヒラメのハンバーグってどんな味なのかな？,,Airi,Warai",
                clickWaitFlag = true
            }
        });
    }
}
