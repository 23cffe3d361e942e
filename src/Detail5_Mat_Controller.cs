/*
 * Drives a close-up of a mat with no interactive parts. Activation maps the child objects and
 * wires only the Batsu click back to the current room's normal view. ChangeImagesByFlag is empty,
 * so no object here depends on a flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail5_Mat_Controller : L4_LayoutController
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
        ChangeImagesByFlag();
        yield return null;
    }
    void ChangeImagesByFlag()
    {
    }
}
