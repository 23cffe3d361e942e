/*
 * Main view of room 7. Its handlers open the RightUp, RightBottom, CuttingBoard and Sink layouts
 * of this room and trade item 26 with the chef cat. ChangeImagesByFlag hides or swaps objects
 * using flags set both here and in those close-ups. The Sink layout stays shut until ItemPiercUse
 * is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Room7_Normal_Controller : L4_LayoutController{

	private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
	private SpriteManager roomSpriteManager;


	//ページが開いたら
	public override IEnumerator OnActiveLayout(){

		UserData.IsDetail = false;

		Layout_Game.roomGO = new Dictionary<string, GameObject>();
		Layout_Game.GetAllGameObject(this.gameObject); //事前に配置しているPrefabを取得する
		roomGO = Layout_Game.roomGO;
		roomSpriteManager = L4_Asset.LoadPrefab("Room7_1Sprite_SpriteManager").GetComponent<SpriteManager>();

		//カーソル表示	
		Layout_Game.SetArrow("B");
	

		// 棚
		L4_ClickEvent.SetOnClickEvent(roomGO["Rack"], delegate(){ Layout_Game.ChangeRoom(UserData.nowRoom,"RightUp"); }, false);

		//木箱
		L4_ClickEvent.SetOnClickEvent(roomGO["WoodBox"], delegate(){ Layout_Game.ChangeRoom(UserData.nowRoom,"RightBottom"); }, false);

		//刺身
		L4_ClickEvent.SetOnClickEvent(roomGO["Fish"],  delegate(){ Layout_Game.ChangeRoom(UserData.nowRoom,"CuttingBoard");}, false );


		//洗い場
		L4_ClickEvent.SetOnClickEvent(roomGO["SinkDoorRight"], delegate(){ 
			//釣り針を使っていない時は無効
			if(!UserData.flags["ItemPiercUse"]){return;}
			// Reached only after the chef has received item 26.
			Layout_Game.ChangeRoom(UserData.nowRoom,"Sink");
		}, false);



		//猫シェフ
		L4_ClickEvent.SetOnClickEvent(roomGO["CookCat1"],  delegate(){ ItemPiercUse(); }, false );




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

		//ごはん取得済
		if(UserData.flags["ItemRiceGet"]){
			roomGO["Rice"].SetActive(false);
		}

		//釣り針使用済
		if(UserData.flags["ItemPiercUse"]){
			roomGO["CookCat1"].SetActive(false);
		}
		//肉追加
		if(UserData.flags["Room1_QuestSink"]){
			// Room1_QuestSink comes from solving the sink plates and shows Meat1. ItemScrewGet
			// then replaces it with Meat2, so this block must run before the screw block.
			roomGO["SinkDoorLeft"].SetActive(false);
			roomGO["Meat1"].SetActive(true);
		}
		//ネジ
		if(UserData.flags["ItemScrewGet"]){
			roomGO["Meat1"].SetActive(false);
			roomGO["Meat2"].SetActive(true);
		}


	}// ChangeImagesByFlag




	//釣り針使用
	private void ItemPiercUse(){
		//釣り針アイテム
		if(UserData.selectedItem != 26){

			//初紹介のみ
			if(!UserData.flags["ItemPiercUse"] && !UserData.flags["ShowStory6"]){
				// Story 6 opens only on the first click without item 26; later clicks show the
				// chef's line, and nothing happens after the hook is used.
				Layout_Game.OpenStory(6);
				UserData.flags["ShowStory6"] = true;

			//二回目以降
			}else if(!UserData.flags["ItemPiercUse"] && UserData.flags["ShowStory6"]){

				//演出イベント
				Layout_Game.StartEvent(new EventData[] {
					new EventData{ data = "釣り針はどこにゃ～,,Cat,Cook2", clickWaitFlag =  true},
				});

			}

			//処理を中断
			return;
		}// 釣り針アイテム


		//初紹介終了
		Layout_Game.OpenStory(7);
		UserData.flags["ShowStory7"] = true;

		Layout_Game.UseItem(26);

		// Hides CookCat1 through ChangeImagesByFlag and unlocks the sink door handler.
		UserData.flags["ItemPiercUse"] = true;

		ChangeImagesByFlag();

	}// ItemPiercUse


}// CLASS END
