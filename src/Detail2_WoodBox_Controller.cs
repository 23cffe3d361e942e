/*
 * Runs the wooden box close-up, which has a single pickup. The can opener gives item 3 and sets
 * ItemCanOpenerGet, which ChangeImagesByFlag here and the room 2 view both use to hide the object.
 * ChangeImagesByFlag runs both before and after the click handlers are wired.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail2_WoodBox_Controller : L4_LayoutController
{
	static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    public override IEnumerator OnActiveLayout()
    {
		UserData.IsDetail = true;

		Layout_Game.roomGO = new Dictionary<string, GameObject> ();
		Layout_Game.GetAllGameObject(this.gameObject);
		roomGO = Layout_Game.roomGO;

		ChangeImagesByFlag ();
		//矢印設定
		Layout_Game.SetArrow("B");

		//場所のボタンクリックイベント登録
		L4_ClickEvent.SetOnClickEvent(roomGO["Batsu"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"normal");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["ItemCanOpener"], () => {
			ItemCanOpenerGet();
		},false);



		ChangeImagesByFlag ();
		yield return null;
    }

	void ChangeImagesByFlag(){
	
		//缶切り
		if (UserData.flags ["ItemCanOpenerGet"]) {
			roomGO ["ItemCanOpener"].SetActive(false);
		}
	
	}

	void ItemCanOpenerGet(){

		// With itemMax set, the pickup is refused before GetItem runs or the flag is written.
		if (UserData.flags ["itemMax"]) {
			Layout_Game.IsItemMax ();
			return;
		}

		Layout_Game.GetItem (3);
		UserData.flags ["ItemCanOpenerGet"] = true;

		Layout_Game.StartEvent (new EventData[]{
			new EventData () {
				data = "一応もらっておこうっと…,item_get,Airi,Komari",
				clickWaitFlag = true,
			},
		});
		ChangeImagesByFlag ();
	}

}
