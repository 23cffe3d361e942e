/*
 * Main view of room 6. Its click handlers trade selected items with three cats and the guard, and
 * open the Menu, Basket and Slot layouts of this room. Each trade checks UserData.selectedItem,
 * shows a story or a dialogue line, and sets a flag. ChangeImagesByFlag turns those flags,
 * together with flags set by the slot close-up, into the visible objects. The door to room 9 works
 * only after the guard has been given item 22.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Room6_Normal_Controller : L4_LayoutController{

	private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
	private SpriteManager roomSpriteManager;


	//ページが開いたら
	public override IEnumerator OnActiveLayout(){

		UserData.IsDetail = false;

		Layout_Game.roomGO = new Dictionary<string, GameObject>();
		Layout_Game.GetAllGameObject(this.gameObject); //事前に配置しているPrefabを取得する
		roomGO = Layout_Game.roomGO;
		roomSpriteManager = L4_Asset.LoadPrefab("Room6_1Sprite_SpriteManager").GetComponent<SpriteManager>();

		//カーソル表示	
		Layout_Game.SetArrow("L");

		//Departureに行く
		L4_ClickEvent.SetOnClickEvent(roomGO["DoorClose"], delegate(){
			//VIPパスを使っていない時は無効
			if(!UserData.flags["ItemVIPTicketUse"]){
				return;
			}
			// The room is stored before ChangeRoom so that later views and handlers reading
			// UserData.nowRoom refer to room 9.
			UserData.nowRoom = 9; //部屋保存
			Layout_Game.ChangeRoom(UserData.nowRoom, "normal");
		}, false);

		//詳細メニュー
		L4_ClickEvent.SetOnClickEvent(roomGO["Menu"],  delegate(){ Layout_Game.ChangeRoom(UserData.nowRoom, "Menu"); } , false);

		//バスケットに行く
		L4_ClickEvent.SetOnClickEvent(roomGO["Basket"],  delegate(){ Layout_Game.ChangeRoom(UserData.nowRoom, "Basket"); }, false);

		//スロットに行く
		L4_ClickEvent.SetOnClickEvent(roomGO["Slot"],  delegate(){ Layout_Game.ChangeRoom(UserData.nowRoom, "Slot"); }, false);

		//床の猫
		L4_ClickEvent.SetOnClickEvent(roomGO["FloorCat1"],  delegate(){ ItemCanOpenUse(); }, false);

		//右の猫
		L4_ClickEvent.SetOnClickEvent(roomGO["CatRight1"],  delegate(){ ItemTicketGet(); }, false);

		//左の猫
		L4_ClickEvent.SetOnClickEvent(roomGO["CatLeft"],  delegate(){ ItemVIPTicketGet(); }, false);

		//警備猫
		L4_ClickEvent.SetOnClickEvent(roomGO["SecurityCat"],  delegate(){ ItemVIPTicketUse(); }, false);


		ChangeImagesByFlag(); //一かその他かの選択を実施

		//レイアウトが開くとき
		yield return null;

	}// OnActiveLayout


	//各画像の表示非表示
	private void ChangeImagesByFlag(){

		// The slot image steps Slot1→Slot2→Slot3→Slot4 as ItemCanOpenUse, StopSlot and
		// ItemCatDollGet are set. The blocks must run in this order, because each later block
		// hides the image the earlier one showed.
		if(UserData.flags["ItemCanOpenUse"]){
			roomGO["FloorCat1"].SetActive(false);
			roomGO["Slot1"].SetActive(false);
			roomGO["Slot2"].SetActive(true);
		}


		if(UserData.flags["StopSlot"]){
			roomGO["Slot2"].SetActive(false);
			roomGO["Slot3"].SetActive(true);
		}

		if(UserData.flags["ItemCatDollGet"]){
			roomGO["Slot3"].SetActive(false);
			roomGO["Slot4"].SetActive(true);
		}

		if(UserData.flags["ItemTicketGet"]){
			roomGO["CatRight1"].SetActive(false);
			roomGO["CatRight2"].SetActive(true);
		}

		// Hiding the guard cat also removes its click target once item 22 has been used.
		if(UserData.flags["ItemVIPTicketUse"]){
			roomGO["SecurityCat"].SetActive(false);
		}


	}// ChangeImagesByFlag



	//床の猫 缶詰アイテム
	private void ItemCanOpenUse(){
		//開いた缶詰アイテム
		if(UserData.selectedItem != 7){

			//初紹介のみ
			if(!UserData.flags["ItemCanOpenUse"] && !UserData.flags["ShowStory9"]){
				// Only the first click without item 7 opens story 9; later clicks give one of the
				// lines below, and once ItemCanOpenUse is set, nothing happens.
				Layout_Game.OpenStory(9);
				UserData.flags["ShowStory9"] = true;

			//二回目以降
			}else if(!UserData.flags["ItemCanOpenUse"] && UserData.flags["ShowStory9"]){
				//蓋閉じている
				if(UserData.selectedItem == 4){
					//演出イベント
					Layout_Game.StartEvent(new EventData[] {
						new EventData{ data = "蓋が開いてないにゃ～,,Cat,Collapse1", clickWaitFlag = true },
					});


				//蓋開いている
				}else{
					//演出イベント
					Layout_Game.StartEvent(new EventData[] {
						new EventData{ data = "お腹がすいて動けないにゃ～,,Cat,Collapse1", clickWaitFlag = true },
					});

				}
			}

			//処理を中断
			return;
		}// 開いた缶詰アイテム


		//初紹介終了
		Layout_Game.OpenStory(10);
		UserData.flags["ShowStory10"] = true;

		// No itemMax check is needed here, because this branch only consumes item 7.
		Layout_Game.UseItem(7);

		UserData.flags["ItemCanOpenUse"] = true;

		ChangeImagesByFlag();

	}// ItemCanOpenUse




	//右の猫 チケットゲット
	private void ItemTicketGet(){
		//お刺身アイテム
		if(UserData.selectedItem != 13){

			//初紹介前
			if(!UserData.flags["ItemTicketGet"] && !UserData.flags["ShowStory11"]){
				Layout_Game.OpenStory(11);
				UserData.flags["ShowStory11"] = true;
				
			//初紹介以降
			}else if(!UserData.flags["ItemTicketGet"] && UserData.flags["ShowStory11"]){

				//演出イベント
				Layout_Game.StartEvent(new EventData[] {
					new EventData{ data = "ハァーおさかにゃ…,,Cat,KyakuB1", clickWaitFlag = true },
				});

			}

		//処理を中断
		return;
		}// お刺身アイテム

		//アイテム数いっぱい
		if(UserData.flags["itemMax"]){
			// Checked before UseItem(13), so on a full inventory item 13 is kept and ItemTicketGet
			// stays unset.
			Layout_Game.IsItemMax();
			//処理を中断
			return;
		}

		// After this, story 12 plays and ItemTicketGet is set, which swaps CatRight1 for
		// CatRight2.
		Layout_Game.UseItem(13);

		//初紹介終了
		Layout_Game.OpenStory(12);
		UserData.flags["ShowStory12"] = true;
		UserData.flags["ItemTicketGet"] = true;

		ChangeImagesByFlag();

	}// ItemTicketGet




	//左の猫 ねこまんまアイテム受け取り
	private void ItemVIPTicketGet(){
		//ねこまんまアイテム
		if(UserData.selectedItem != 21){

			//初紹介前以降
			if(!UserData.flags["ItemVIPTicketGet"]){
				//演出イベント
				Layout_Game.StartEvent(new EventData[] {
					new EventData{ data = "あなた「ねこまんま」ってご存知？至高の食べ物らしいわよ,,Cat,KyakuA", clickWaitFlag = true },
				});

			}else{
				//演出イベント
				Layout_Game.StartEvent(new EventData[] {
					new EventData{ data = "美味しかったわよ,,Cat,KyakuA", clickWaitFlag = true },
				});
			}

		//処理を中断
		return;
		}// ねこまんまアイテム


		//アイテム数いっぱい
		if(UserData.flags["itemMax"]){
			// Rejects the trade before item 21 is consumed or story 8 plays.
			Layout_Game.IsItemMax();
			//処理を中断
			return;
		}

		//初紹介
		Layout_Game.OpenStory(8);
		UserData.flags["ShowStory8"] = true;

		Layout_Game.UseItem(21);

		UserData.flags["ItemVIPTicketGet"] = true;


		ChangeImagesByFlag();

	}// ItemVIPTicketGet


	//警備猫の首に掛ける
	private void ItemVIPTicketUse(){
		//チケットアイテム
		if(UserData.selectedItem != 22){

			//演出イベント
			Layout_Game.StartEvent(new EventData[] {
				new EventData{ data = "関係者以外は立ち入り禁止ですにゃ,,Cat,Keibi", clickWaitFlag = true },
				new EventData{ data = "なんとかして通れないかしら…,,Airi,Kanashimi", clickWaitFlag = true },
			});

		//処理を中断
		return;
		}

		// The guard trade has no itemMax check, since it only consumes item 22; the flag set next
		// also unlocks the door to room 9.
		Layout_Game.UseItem(22);

		//休憩所追加
		UserData.flags["ItemVIPTicketUse"] = true;

		//演出イベント
		Layout_Game.StartEvent(new EventData[] {
			new EventData{ data = "お通りくださいにゃ,,Cat,Keibi", clickWaitFlag = true },
			new EventData{ data = "何だかドキドキするわね…,,Airi,Ikari", clickWaitFlag = true },
		});

		ChangeImagesByFlag();

	}// ItemVIPTicketUse




}// CLASS END
