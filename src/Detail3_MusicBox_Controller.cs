/*
 * Drives the music box close-up: a two-stage puzzle on the Hole object plus a whistle pickup. The
 * first Hole stage needs item 9 and yields item 10. Once ItemMetalParts2Get is set, the same click
 * goes to the second stage. That stage needs item 27 and sets ItemScrewUse, so ChangeImagesByFlag
 * shows the screw and swaps Close for Open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail3_MusicBox_Controller : L4_LayoutController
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

		L4_ClickEvent.SetOnClickEvent(roomGO["Hole"], () => {
			if (!UserData.flags ["ItemMetalParts2Get"]) {
				ItemMetalParts2Get ();
			} else {
				ItemScrewUse ();
			}
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["ItemWhistle"], () => {
			ItemWhistleGet();
		},false);

		ChangeImagesByFlag ();
		yield return null;
    }

	void ChangeImagesByFlag(){
	
		if (UserData.flags ["ItemScrewUse"]) {
			roomGO ["Screw1"].SetActive (true);
			roomGO ["Close"].SetActive (false);
			roomGO ["Open"].SetActive (true);
		}
		if (UserData.flags ["ItemWhistleGet"]) {
			roomGO["ItemWhistle"].SetActive(false);
		}
	}

	void ItemMetalParts2Get(){

		// A wrong item, or no item, returns silently. The item check comes before the itemMax
		// check, so a full inventory only matters when item 9 is selected.
		if (UserData.selectedItem != 9) {
			return;
		}

		if (UserData.flags ["itemMax"]) {
			Layout_Game.IsItemMax ();
			return;
		}

		// The second entry carries itemGet and getItemNumber 10, which ties item 10 to that line
		// of the event. UseItem(9) is then called for the item that was used.
		Layout_Game.StartEvent (new EventData[]{
			new EventData () {
				data = "う～ん…固くて回らない…あっ！！,,Airi,Odoroki",
				clickWaitFlag = true,
			},
			new EventData () {
				data = "やっちゃった…どうしよう,item_get,Airi,Komari",
				clickWaitFlag = true,
				itemGet = true,
				getItemNumber = 10,
			},
		});
		Layout_Game.UseItem (9);
		UserData.flags ["ItemMetalParts2Get"] = true;
		ChangeImagesByFlag ();
	}

	void ItemScrewUse(){

		// As in the first stage, any other selection does nothing.
		if (UserData.selectedItem != 27) {
			return;
		}

		Layout_Game.UseItem (27);
		UserData.flags ["ItemScrewUse"] = true;
		Layout_Game.StartEvent (new EventData[]{
			new EventData () {
				data = "ネジを回して回して…\nよしっ、開いた♪,,Airi,Normal",
				clickWaitFlag = true,
			},
		});
		ChangeImagesByFlag ();

	}

	void ItemWhistleGet(){

		if (UserData.flags ["itemMax"]) {
			Layout_Game.IsItemMax ();
			return;
		}

		Layout_Game.GetItem (28);
		UserData.flags ["ItemWhistleGet"] = true;

		Layout_Game.StartEvent (new EventData[]{
			new EventData () {
				data = "これはいい音が鳴りそうね♪,item_get,Airi,Warai",
				clickWaitFlag = true,
			},
		});
		ChangeImagesByFlag ();
	}
}
