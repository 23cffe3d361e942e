/*
 * Shows a treasure box and a Bar object; either box object leads to the TreasureBox layout.
 * Picking up the bar grants item 2, sets ItemBarGet and hides it through ChangeImagesByFlag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Detail1_Left_Controller : L4_LayoutController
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
		L4_ClickEvent.SetOnClickEvent(roomGO ["TreasureBox1"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom, "TreasureBox");
		});
		// Both box states open the same layout, so the swap in ChangeImagesByFlag changes only the
		// picture.
		L4_ClickEvent.SetOnClickEvent(roomGO ["TreasureBox2"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom, "TreasureBox");
		});
		L4_ClickEvent.SetOnClickEvent(roomGO ["Bar"], () => {
			ItemBarGet();
		});

		ChangeImagesByFlag();

		yield return null;
	}

	private void ChangeImagesByFlag(){
		//バールを持っていたら。
		if (UserData.flags ["ItemBarGet"]) {
			roomGO ["Bar"].SetActive(false);
		}
		//宝箱の鎖を外したら。
		if (UserData.flags ["ItemCatHandUse_TreasureBox"]) {
			roomGO ["TreasureBox1"].SetActive(false);
			roomGO ["TreasureBox2"].SetActive(true);
		}
	}

	private void ItemBarGet(){
		// With the inventory flagged full, nothing is granted and the bar stays.
		if (UserData.flags ["itemMax"]) {
			Layout_Game.IsItemMax ();
		} else {
			Layout_Game.GetItem (2);	//バールをゲット。
			UserData.flags ["ItemBarGet"] = true;
			// The face name with the No suffix is chosen while SetHeadband is unset.
			if (!UserData.flags["SetHeadband"])
			{
				Layout_Game.StartEvent(new []{new EventData {
					data = "やったね！武器ゲット♪,item_get,Airi,WaraiNo",
					clickWaitFlag = true
				}});
			}
			else
			{
				Layout_Game.StartEvent(new []{new EventData {
					data = "やったね！武器ゲット♪,item_get,Airi,Warai",
					clickWaitFlag = true
				}});
			}
			ChangeImagesByFlag ();
		}
	}
}
