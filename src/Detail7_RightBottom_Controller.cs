/*
 * Close-up whose Fork object opens the Clearance layout of the current room, and which hides that
 * object once ItemBarUse_Clearance is set by taking the fork there.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Detail7_RightBottom_Controller : L4_LayoutController{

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

		// Stays in UserData.nowRoom; the second argument picks which layout of that room
		// ChangeRoom shows.
		L4_ClickEvent.SetOnClickEvent(roomGO["Fork"], delegate(){ Layout_Game.ChangeRoom(UserData.nowRoom,"Clearance");}, false);


		ChangeImagesByFlag(); //一かその他かの選択を実施

		//レイアウトが開くとき
		yield return null;

	}// OnActiveLayout


	//各画像の表示非表示
	private void ChangeImagesByFlag(){

		if(UserData.flags["ItemBarUse_Clearance"]){
			roomGO["Fork"].SetActive(false);
		}

	}// ChangeImagesByFlag


}// CLASS END
