/*
 * Handles a floor hatch that opens in two steps: item 1 removes the screw, then item 2 pries the
 * door open. After that, clicking the open door moves to room 2, but only if SetHeadband is set.
 * Each step records a flag and calls ChangeImagesByFlag, which shows the matching objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Detail1_LeftFloor_Controller : L4_LayoutController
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
		L4_ClickEvent.SetOnClickEvent(roomGO ["Screw"], () => {
			ItemCoinUse();
		});
		L4_ClickEvent.SetOnClickEvent(roomGO ["DoorClose"], () => {
			ItemBarUse();
		});
		L4_ClickEvent.SetOnClickEvent(roomGO ["DoorOpen"], () => {
			if (!UserData.flags["SetHeadband"])
			{
				Layout_Game.StartEvent(new []{new EventData {
					data = "このままの姿だと猫にばれちゃうよね？どうしよう？,,Airi,IkariNo",
					clickWaitFlag = true
				}});
			}
			else
			{
				// nowRoom is changed before ChangeRoom so that the move targets room 2.
				UserData.nowRoom = 2;
				Layout_Game.ChangeRoom(UserData.nowRoom, "normal");
			}
		});

		ChangeImagesByFlag();

		yield return null;
	}

	//硬貨で外したら。
	private void ChangeImagesByFlag(){
		if (UserData.flags ["ItemCoinUse_Flooa"]) {
			roomGO ["Screw"].SetActive(false);
		}
		//バールで外したら。
		if (UserData.flags ["ItemBarUse_Floor"]) {
			roomGO ["DoorClose"].SetActive(false);
			roomGO ["DoorOpen"].SetActive(true);
		}
		// Every call, whether on activation or after a successful use, clears the selected item to
		// 0.
		UserData.selectedItem = 0;
	}
	//硬貨使用。
	private void ItemCoinUse(){
		// Throughout this file the face name with the No suffix is used while SetHeadband is
		// unset; the text is the same either way.
		if (UserData.selectedItem != 1) {
			if (!UserData.flags["SetHeadband"])
			{
				Layout_Game.StartEvent(new []{new EventData {
					data = "開かない～,,Airi,OdorokiNo",
					clickWaitFlag = true
				}});
			}
			else
			{
				Layout_Game.StartEvent(new []{new EventData {
					data = "開かない～,,Airi,Odoroki",
					clickWaitFlag = true
				}});
			}
		} else {
			// This key string is read again in ChangeImagesByFlag and ItemBarUse; all three must
			// stay identical.
			UserData.flags ["ItemCoinUse_Flooa"] = true;
			if (!UserData.flags["SetHeadband"])
			{
				Layout_Game.StartEvent(new []{new EventData {
					data = "よしっ♪ネジが外れたわ,mono_in,Airi,WaraiNo",
					clickWaitFlag = true
				}});
			}
			else
			{
				Layout_Game.StartEvent(new []{new EventData {
					data = "よしっ♪ネジが外れたわ,mono_in,Airi,Warai",
					clickWaitFlag = true
				}});
			}
			ChangeImagesByFlag ();
		}
	}
	//バール使用。
	private void ItemBarUse(){
		if (UserData.selectedItem != 2) {
			if (!UserData.flags["SetHeadband"])
			{
				Layout_Game.StartEvent(new []{new EventData {
					data = "う～～ん！…ダメ、動かないよ～,,Airi,KanashimiNo",
					clickWaitFlag = true
				}});
			}
			else
			{
				Layout_Game.StartEvent(new []{new EventData {
					data = "う～～ん！…ダメ、動かないよ～,,Airi,Kanashimi",
					clickWaitFlag = true
				}});
			}
		} else {
			//硬貨で外した後の動き
			if (!UserData.flags ["ItemCoinUse_Flooa"]) {
				// With item 2 selected but the screw still in place, the click does nothing: no
				// message, no flag, and the selection stays.
				return;
			}
			UserData.flags ["ItemBarUse_Floor"] = true;
			if (!UserData.flags["SetHeadband"])
			{
				Layout_Game.StartEvent(new []{new EventData {
					data = "よーしこれなら…よいしょっ！,object,Airi,IkariNo",
					clickWaitFlag = true
				}});
			}
			else
			{
				Layout_Game.StartEvent(new []{new EventData {
					data = "よーしこれなら…よいしょっ！,object,Airi,Ikari",
					clickWaitFlag = true
				}});
			}
			ChangeImagesByFlag ();
		}
	}
}
