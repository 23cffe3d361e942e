/*
 * Lets the fork be taken only while item 2 is selected: the click consumes item 2, grants item 11,
 * sets ItemBarUse_Clearance and hides the fork, and that flag keeps it hidden on later opens.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Detail7_Clearance_Controller : L4_LayoutController{

	private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();


	//ページが開いたら
	public override IEnumerator OnActiveLayout(){

		UserData.IsDetail = true;

		Layout_Game.roomGO = new Dictionary<string, GameObject>();
		Layout_Game.GetAllGameObject(this.gameObject); //事前に配置しているPrefabを取得する
		roomGO = Layout_Game.roomGO;

		ChangeImagesByFlag(); //一かその他かの選択を実施

		//カーソル表示	
		Layout_Game.SetArrow("B");

		//✖
		L4_ClickEvent.SetOnClickEvent(roomGO["Batsu"], delegate(){ Layout_Game.ChangeRoom(UserData.nowRoom, "normal");}, false);


		L4_ClickEvent.SetOnClickEvent(roomGO["ItemFork"],  delegate(){ ItemBarUse(); }, false);


		ChangeImagesByFlag(); //一かその他かの選択を実施

		//レイアウトが開くとき
		yield return null;

	}// OnActiveLayout


	//各画像の表示非表示
	private void ChangeImagesByFlag(){

		//フォーク取得済
		if(UserData.flags["ItemBarUse_Clearance"]){
			roomGO["ItemFork"].SetActive(false);
		}

	}// ChangeImagesByFlag



	//フォーク
	private void ItemBarUse(){
		//棒アイテム
		if(UserData.selectedItem != 2){

			//演出イベント
			Layout_Game.StartEvent(new EventData[] {
				new EventData{ data = "狭くて手が届かない～,,Airi,Kanashimi" , clickWaitFlag = true},
			});

		//処理を中断
		return;
		}// 棒アイテム


		//アイテム数いっぱい
		if(UserData.flags["itemMax"]){
			// Checked before UseItem, so with a full inventory item 2 stays in hand and nothing
			// changes.
			Layout_Game.IsItemMax();
			//処理を中断
			return;
		}

		Layout_Game.UseItem(2);

		Layout_Game.GetItem(11);

		// Detail7_RightBottom_Controller reads the same flag to hide its Fork object, which keeps
		// the two views consistent.
		UserData.flags["ItemBarUse_Clearance"] = true;


		//演出イベント
		Layout_Game.StartEvent(new EventData[] {
			new EventData{ data = "ただのフォークか…,item_get,Airi,Komari", clickWaitFlag = true },
		});

		ChangeImagesByFlag();

	}// ItemBarUse
	

}// CLASS END
