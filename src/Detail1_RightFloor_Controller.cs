/*
 * Drives a close-up view of a floor spot. On activation it marks the game as being in a detail
 * view and rebuilds the object lookup from this layout's children. It then wires a close button
 * back to the current room's normal view, and a door that only shows a line. Last, it syncs images
 * to the saved flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail1_RightFloor_Controller : L4_LayoutController
{
	static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    public override IEnumerator OnActiveLayout()
    {
		UserData.IsDetail = true;

		Layout_Game.roomGO = new Dictionary<string, GameObject> ();
		Layout_Game.GetAllGameObject(this.gameObject);
		roomGO = Layout_Game.roomGO;

		//矢印設定
		Layout_Game.SetArrow("B");

		//場所のボタンクリックイベント登録
		L4_ClickEvent.SetOnClickEvent(roomGO["Batsu"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"normal");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["DoorClose"], () => {
			OnClickDoor();
		},false);


		ChangeImagesByFlag ();
		yield return null;
    }

	void ChangeImagesByFlag(){
	
		if (UserData.flags ["ItemCatHandUse_Ceiling"]) {
			roomGO ["RightHole1"].SetActive (false);
			roomGO ["RightHole2"].SetActive (true);
		}
	
	}

	public void OnClickDoor(){

		// Both branches show the same line. Only the last comma field differs: it takes the No
		// variant while SetHeadband is unset.
		if (!UserData.flags["SetHeadband"]) {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "ダメだわビクともしない！,,Airi,IkariNo",
					clickWaitFlag = true,
				},
			});
		} else {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "ダメだわビクともしない！,,Airi,Ikari",
					clickWaitFlag = true,
				},
			});
		}
	}
}
