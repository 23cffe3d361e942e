/*
 * Sets up the first room's normal view, a hub that leads to its close-ups and, through floor
 * holes, to rooms 2 and 9. Activation sets the Start flag, clears detail mode, rebuilds the object
 * lookup and plays the first two story scenes once each. It then wires navigation and applies
 * ChangeImagesByFlag, which turns saved flags into image stages for the chair, carpet, coin,
 * holes, box and cat.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Room1_Normal_Controller : L4_LayoutController
{
	static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    public override IEnumerator OnActiveLayout()
    {
		UserData.flags ["Start"] = true;
		UserData.IsDetail = false;

		Layout_Game.roomGO = new Dictionary<string, GameObject> ();
		Layout_Game.GetAllGameObject(this.gameObject);
		roomGO = Layout_Game.roomGO;

		// Each story opens at most once, thanks to its ShowStory flag. The half-second wait comes
		// before each story, so a first visit with SetHeadband already set waits twice, one second
		// in all.
		if (!UserData.flags["ShowStory1"]) {
			yield return new WaitForSeconds (0.5f);
			Layout_Game.OpenStory (1);
			UserData.flags["ShowStory1"] = true;
		}

		if (!UserData.flags["ShowStory2"] && UserData.flags["SetHeadband"]) {
			yield return new WaitForSeconds (0.5f);
			Layout_Game.OpenStory (2);
			UserData.flags["ShowStory2"] = true;
		}

		//矢印設定
		Layout_Game.SetArrow("N");

		//場所のボタンクリックイベント登録
		L4_ClickEvent.SetOnClickEvent(roomGO["Tansu"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"Left");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["Chair"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"Right");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["Window"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"Window");
		},false);
		
		L4_ClickEvent.SetOnClickEvent(roomGO["LeftHole1"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"LeftFloor");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["LeftHole2"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"LeftFloor");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["LeftHole3"], () => {
			// Without SetHeadband, the hole only plays a line and the room does not change.
			if (!UserData.flags["SetHeadband"]) {
				Layout_Game.StartEvent (new EventData[]{
					new EventData () {
						data = "このままの姿だと猫にばれちゃうよね？どうしよう？,,Airi,IkariNo",
						clickWaitFlag = true,
					},
				});
				return;
			}
			// nowRoom is switched before ChangeRoom so that the call loads room 2's normal view
			// rather than a view of room 1.
			UserData.nowRoom = 2;
			Layout_Game.ChangeRoom(UserData.nowRoom,"normal");
		},false);


		L4_ClickEvent.SetOnClickEvent(roomGO["RightHole1"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"RightFloor");
		},false);
		
		L4_ClickEvent.SetOnClickEvent(roomGO["RightHole2"], () => {
			UserData.nowRoom = 9;
			Layout_Game.ChangeRoom(UserData.nowRoom,"normal");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["LeftCarpet1"], () => {
			OnClickLeftCarpet();
		},false);

		ChangeImagesByFlag ();
		yield return null;
    }

	void ChangeImagesByFlag(){

		//椅子
		if (UserData.flags ["SetHeadband"]) {
			roomGO ["Chair1"].SetActive (false);
			roomGO ["Chair2"].SetActive (true);
		}
		//床画像
		if (UserData.flags ["OnClickLeftCarpetk"]) {
			roomGO ["LeftCarpet1"].SetActive (false);
			roomGO ["LeftCarpet2"].SetActive (true);
		}
		//コイン
		if (UserData.flags ["ItemCoinGet"]) {
			roomGO ["ItemCoin"].SetActive (false);
		}

		//コインで穴画像
		if (UserData.flags ["ItemCoinUse_Flooa"]) {
			roomGO ["LeftHole1"].SetActive (false);
			roomGO ["LeftHole2"].SetActive (true);
		}

		//バー
		if (UserData.flags ["ItemBarGet"]) {
			roomGO ["Bar"].SetActive (false);
		}

		//バーで穴画像
		if (UserData.flags ["ItemBarUse_Floor"]) {
			roomGO ["LeftHole2"].SetActive (false);
			roomGO ["LeftHole3"].SetActive (true);
		}

		if (UserData.flags ["ItemCatHandUse_Ceiling"]) {
			roomGO ["RightHole1"].SetActive (false);
			roomGO ["RightHole2"].SetActive (true);
		}

		//鍵入れ
		if (UserData.flags["ItemCatBoardLeftUse"] && UserData.flags["ItemCatBoardRightUse"]) {
			roomGO["Box1"].SetActive(false);
			roomGO["Box2"].SetActive(true);
		}

		//青猫手に入れた後
		if (UserData.flags["Room1_QuestRank"]) {
			roomGO["BoxCat1"].SetActive(false);
			roomGO["BoxCat3"].SetActive(true);
		}
	}

	void OnClickLeftCarpet(){

		if (!UserData.flags["SetHeadband"]) {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "扉発見♪,,Airi,WaraiNo",
					clickWaitFlag = true,
				},
			});
		} else {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "扉発見♪,,Airi,Warai",
					clickWaitFlag = true,
				},
			});
		}

		// Setting the flag before the refresh swaps LeftCarpet1 for LeftCarpet2, both now and on
		// every later activation.
		UserData.flags ["OnClickLeftCarpetk"] = true;
		ChangeImagesByFlag ();
	}
}
