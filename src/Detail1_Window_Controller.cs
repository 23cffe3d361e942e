/*
 * Handles the window close-up, where a coin can be picked up. Clicking the view with item 23
 * selected opens the WindowDetail view. The coin pickup writes ItemCoinGet, which both this class
 * and the room 1 view read to hide their coin objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail1_Window_Controller : L4_LayoutController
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

		L4_ClickEvent.SetOnClickEvent(roomGO["DetailBase"], () => {
			// Without item 23 selected, the click only plays a line and stays in this view. The
			// line takes the No variant when SetHeadband is unset.
			if (UserData.selectedItem != 23) {
				if (!UserData.flags["SetHeadband"]) {
					Layout_Game.StartEvent (new EventData[]{
						new EventData () {
							data = "立派なお城♪,,Airi,NormalNo",
							clickWaitFlag = true,
						},
					});
				} else {
					Layout_Game.StartEvent (new EventData[]{
						new EventData () {
							data = "立派なお城♪,,Airi,Normal",
							clickWaitFlag = true,
						},
					});
				}
				return;
			}

			Layout_Game.ChangeRoom(UserData.nowRoom,"WindowDetail");
		},false);

		L4_ClickEvent.SetOnClickEvent (roomGO ["ItemCoin"], () => {
			ItemCoinGet();
		},false);

		ChangeImagesByFlag ();
		yield return null;
    }

	void ChangeImagesByFlag(){
			
		if (UserData.flags ["ItemCoinGet"]) {
			roomGO ["ItemCoin"].SetActive (false);
		}
	}

	void ItemCoinGet(){
		
		// A full inventory stops the pickup before GetItem and the flag run, so the coin stays
		// visible.
		if (UserData.flags ["itemMax"]) {
			Layout_Game.IsItemMax ();
			return;
		}

		Layout_Game.GetItem (1);
		UserData.flags ["ItemCoinGet"] = true;

		if (!UserData.flags["SetHeadband"]) {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "猫の世界のお金かな？もらっちゃお！,item_get,Airi,WaraiNo",
					clickWaitFlag = true,
				},
			});
		} else {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "猫の世界のお金かな？もらっちゃお！,item_get,Airi,Warai",
					clickWaitFlag = true,
				},
			});
		}
		ChangeImagesByFlag ();
	}
}
