using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Detail view where the fish on the board is scaled with the fish scaler (12) into sashimi (13).
/// </summary>
public class Detail7_CuttingBoard_Controller : L4_LayoutController{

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

		//お魚
		L4_ClickEvent.SetOnClickEvent(roomGO["Fish"],  delegate(){ ItemSashimiGet(); }, false );

		ChangeImagesByFlag(); //一かその他かの選択を実施

		//レイアウトが開くとき
		yield return null;

	}// OnActiveLayout


	//各画像の表示非表示
	private void ChangeImagesByFlag(){

		//お魚取得済
		if(UserData.flags["ItemSashimiGet"]){
			roomGO["Fish"].SetActive(false);
		}

	}// ChangeImagesByFlag




	//鯛のお魚
	private void ItemSashimiGet(){
		//お魚本体アイテム
		if(UserData.selectedItem != 12){

			//演出イベント
			Layout_Game.StartEvent(new EventData[] {
				new EventData{ data = "立派なお魚発見！でもまず鱗を取らないと…,,Airi,Warai", clickWaitFlag = true },
			});

		//処理を中断
		return;
		}// お魚本体アイテム

		//アイテム数いっぱい
		if(UserData.flags["itemMax"]){
		Layout_Game.IsItemMax();
			//処理を中断
		return;
		}

		// Item 12 is not removed here; only item 13 is added.
		Layout_Game.GetItem(13);

		UserData.flags["ItemSashimiGet"] = true;


		//演出イベント
		Layout_Game.StartEvent(new EventData[] {
			new EventData{ data = "うろこゴシゴシ♪\nう～ん、おいしそう！,item_get,Airi,Warai" , clickWaitFlag = true},
		});

		ChangeImagesByFlag();

	}// ItemSashimiGet

}// CLASS END
