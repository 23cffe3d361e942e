/*
 * Runs the shelf close-up. Clicks open the ShelfDoor or MusicBox view, or try to hand the cat an
 * item. ChangeImagesByFlag reads four flags to show the fork, open the door, hide the fish scaling
 * item and remove the cat. ItemToyUse is the only place in this class that sets one of those
 * flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail3_Shelf_Controller : L4_LayoutController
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
		L4_ClickEvent.SetOnClickEvent(roomGO["Door"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"ShelfDoor");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["MusicBox"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"MusicBox");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["Cat"], () => {
			ItemToyUse();
		},false);

		ChangeImagesByFlag ();
		yield return null;
    }

	void ChangeImagesByFlag(){

		if (UserData.flags ["ItemForkUse"]) {
			roomGO ["Fork"].SetActive (true);
		}

		if (UserData.flags ["Room3_ShelfDoorOpen"]) {
			roomGO ["DoorClose"].SetActive (false);
			roomGO ["DoorOpen"].SetActive (true);
		}

		if (UserData.flags ["ItemFishScalingGet"]) {
			roomGO ["ItemFishScaling"].SetActive (false);
		}

		if (UserData.flags ["ItemToyUse"]) {
			roomGO ["Cat"].SetActive (false);
		}
	}

	void ItemToyUse(){

		// Items 31 and 25 get their own lines. They must be tested before the != 32 catch-all
		// below, which would otherwise answer them with the generic cat line.
		if (UserData.selectedItem == 31) {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "流石に投げるわけにはいかないか,,Airi,Komari",
					clickWaitFlag = true,
				},
			});
			return;
		}

		if (UserData.selectedItem == 25) {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "そんなもので私は動かにゃい,,Cat,Tansu1",
					clickWaitFlag = true,
				},
			});
			return;
		}

		if (UserData.selectedItem != 32) {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "だるいにゃ～,,Cat,Tansu1",
					clickWaitFlag = true,
				},
			});
			return;
		}

		// Only item 32 reaches this point: story 14 opens, the item is used, and the ItemToyUse
		// flag hides the cat on refresh.
		Layout_Game.OpenStory (14);
		UserData.flags ["ShowStory14"] = true;

		Layout_Game.UseItem (32);
		UserData.flags ["ItemToyUse"] = true;

		ChangeImagesByFlag ();
	}
}
