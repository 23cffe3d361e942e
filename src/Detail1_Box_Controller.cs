/*
 * Handles a stand with two recesses: item 33 fits the left one and item 24 the right one. Once
 * both are in, the stand opens the BoxDetail layout. Each placement sets a flag and shows a
 * message chosen by whether the other board is already in. It then calls ChangeImagesByFlag, which
 * rebuilds the visible objects from the flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Detail1_Box_Controller : L4_LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	public override IEnumerator OnActiveLayout()
	{
		UserData.IsDetail = true;
		Layout_Game.roomGO = new Dictionary<string, GameObject>();	//ゲーム内部でのゲームオブジェクトの格納。
		Layout_Game.GetAllGameObject(gameObject);
		roomGO = Layout_Game.roomGO;

		Layout_Game.SetArrow("B");

		L4_ClickEvent.SetOnClickEvent(roomGO ["Batsu"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom, "normal");
		});
		L4_ClickEvent.SetOnClickEvent(roomGO ["Stand"], () => {
			// Until both boards are placed, the stand only shows a message; the face name with the
			// No suffix is used while SetHeadband is unset.
			if (!UserData.flags["ItemCatBoardLeftUse"] || !UserData.flags["ItemCatBoardRightUse"]) {
				if (!UserData.flags["SetHeadband"])
				{
					Layout_Game.StartEvent(new []{new EventData {
						data = "これ何だろう？,,Airi,KomariNo",
						clickWaitFlag = true
					}});
				}
				else
				{
					Layout_Game.StartEvent(new []{new EventData {
						data = "これ何だろう？,,Airi,Komari",
						clickWaitFlag = true
					}});
				}
			} else {
				Layout_Game.ChangeRoom(UserData.nowRoom, "BoxDetail");
			}
		});
		L4_ClickEvent.SetOnClickEvent(roomGO ["PillarBoardLeft1"], () => {
			ItemCatBoardLeftUse();
		});
		L4_ClickEvent.SetOnClickEvent(roomGO ["PillarBoardRight1"], () => {
			ItemCatBoardRightUse();
		});

		ChangeImagesByFlag();

		yield return null;
	}

	private void ChangeImagesByFlag(){

		//板１を置いていたら。
		if (UserData.flags ["ItemCatBoardLeftUse"]) {
			roomGO ["PillarBoardLeft1"].SetActive(false);
			roomGO ["PillarBoardLeft2"].SetActive(true);
		}
		//板２を置いていたら。
		if (UserData.flags ["ItemCatBoardRightUse"]) {
			roomGO ["PillarBoardRight1"].SetActive(false);
			roomGO ["PillarBoardRight2"].SetActive(true);
		}
		//二枚の板を置いていたら
		if (UserData.flags ["ItemCatBoardLeftUse"] && UserData.flags ["ItemCatBoardRightUse"]) {
			roomGO ["Close"].SetActive(false);
			roomGO ["Open"].SetActive(true);
		}

		// Room1_QuestRank is set by the BoxDetail puzzle once its key has faded in.
		if (UserData.flags ["Room1_QuestRank"]) {
			roomGO ["Before"].SetActive (false);
			roomGO ["After"].SetActive (true);
			roomGO ["Background1"].SetActive (false);
			roomGO ["Background2"].SetActive (true);
		}

		if (UserData.flags ["ItemKeyGet"]) {
			roomGO ["ItemKey"].SetActive(false);
		}
	}
	//猫板使用左。
	private void ItemCatBoardLeftUse(){
		// Any other selected item, or none, only produces the message and leaves the flag unset.
		if (UserData.selectedItem != 33) {
			Layout_Game.StartEvent(new []{new EventData {
				data = "何だろうこの窪み？,,Airi,Komari",
				clickWaitFlag = true
			}});
		} else {
			Layout_Game.UseItem (33);	//猫の板2を削除。
			UserData.flags ["ItemCatBoardLeftUse"] = true;

			// This side's flag is already set here, so Text2 is chosen exactly when the other
			// board was placed earlier.
			if (!UserData.flags ["ItemCatBoardRightUse"]) {
				Text1 ();
			} else {
				Text2 ();
			}
			ChangeImagesByFlag ();
		}
	}
	//猫板使用右。
	private void ItemCatBoardRightUse(){
		if (UserData.selectedItem != 24) {
			Layout_Game.StartEvent(new []{new EventData {
				data = "何だろうこの窪み？,,Airi,Komari",
				clickWaitFlag = true
			}});
		} else {
			Layout_Game.UseItem (24);	//猫の板1を削除。
			UserData.flags ["ItemCatBoardRightUse"] = true;
			if (!UserData.flags ["ItemCatBoardLeftUse"]) {
				Text1 ();
			} else {
				Text2 ();
			}
			ChangeImagesByFlag ();
		}
	}

	//板揃ってない時。
	private void Text1(){
		Layout_Game.StartEvent(new []{new EventData {
			data = "やっぱりだわ！ピッタリ！,mono_in,Airi,Warai",
			clickWaitFlag = true
		}});
	}
	//板揃った時。
	private void Text2(){
		Layout_Game.StartEvent(new []{new EventData {
			data = "わっ、何これ？？,mono_in,Airi,Warai",
			clickWaitFlag = true
		}});
	}
}
