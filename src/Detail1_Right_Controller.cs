/*
 * Shows a headband that sets SetHeadband when clicked, and a box whose image advances with the
 * board and quest flags. The box opens the Box layout only after ShowStory2 is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Detail1_Right_Controller : L4_LayoutController
{
	private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	public override IEnumerator OnActiveLayout()
	{
		UserData.IsDetail = true;
		Layout_Game.roomGO = new Dictionary<string, GameObject>();  //ゲーム内部でのゲームオブジェクトの格納。
		Layout_Game.GetAllGameObject(gameObject);
		roomGO = Layout_Game.roomGO;

		Layout_Game.SetArrow("B");

		L4_ClickEvent.SetOnClickEvent(roomGO ["Batsu"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom, "normal");
		});
		L4_ClickEvent.SetOnClickEvent(roomGO ["Box"], () => {
			if (!UserData.flags["ShowStory2"]) {
				return;
			} else {
				Layout_Game.ChangeRoom(UserData.nowRoom, "Box");
			}
		});
		L4_ClickEvent.SetOnClickEvent(roomGO ["Headband"], () => {
			SetHeadband();
		});

		ChangeImagesByFlag();

		yield return null;
	}

	//フラグの話。
	private void ChangeImagesByFlag(){

		if (UserData.flags ["SetHeadband"]) {
			roomGO ["Headband"].SetActive(false);
		}

		// The checks run in this order, so once Room1_QuestRank is also set the later branch wins
		// and Box3 replaces Box2.
		if (UserData.flags ["ItemCatBoardLeftUse"] && UserData.flags ["ItemCatBoardRightUse"]) {
			roomGO ["Box1"].SetActive(false);
			roomGO ["Box2"].SetActive(true);
		}

		if (UserData.flags ["Room1_QuestRank"] == true) {
			roomGO ["Box2"].SetActive(false);
			roomGO ["Box3"].SetActive(true);
		}
	}

	//ヘアバンドをつける。
	private void SetHeadband(){
		// The flag is set before the event, and ChangeImagesByFlag then hides the headband.
		UserData.flags ["SetHeadband"] = true;
		Layout_Game.StartEvent(new []{new EventData {
			data = "こっ、これは！？,,Airi,OdorokiNo",
			clickWaitFlag = true
		}});
		ChangeImagesByFlag ();
	}
}
