/*
 * Close-up holding the rice: clicking it grants item 20 and sets ItemRiceGet. ChangeImagesByFlag
 * then hides the rice here, and Room7_Normal_Controller hides its own Rice object from the same
 * flag.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Detail7_RightUp_Controller : L4_LayoutController{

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

		//ごはん
		L4_ClickEvent.SetOnClickEvent(roomGO["ItemRice"],  delegate(){ ItemRiceGet(); }, false );

		ChangeImagesByFlag(); //一かその他かの選択を実施

		//レイアウトが開くとき
		yield return null;

	}// OnActiveLayout


	//各画像の表示非表示
	private void ChangeImagesByFlag(){

		if(UserData.flags["ItemRiceGet"]){
			roomGO["ItemRice"].SetActive(false);
		}

	}// ChangeImagesByFlag




	//ごはん
	private void ItemRiceGet(){
		//アイテム数いっぱい
		if(UserData.flags["itemMax"]){
			// A full inventory leaves the flag unset, so the rice stays clickable.
			Layout_Game.IsItemMax();
			//処理を中断
			return;
		}

		Layout_Game.GetItem(20);

		// Set only after GetItem succeeds; no item needs to be selected to take the rice.
		UserData.flags["ItemRiceGet"] = true;


		//演出イベント
		Layout_Game.StartEvent(new EventData[] {
			new EventData{ data = "愛里もお腹すいてきちゃったな～,item_get,Airi,Tere", clickWaitFlag = true },
		});

		ChangeImagesByFlag();

	}// ItemRiceGet

}// CLASS END
