/*
 * Runs the slot-machine close-up as a chain of states kept in UserData.flags. ItemCanOpenUse is
 * set elsewhere, RollSlot sets RoolSlot, and StopSlot sets StopSlot, after which the doll can be
 * taken. Each handler checks the flags it depends on, sets one flag, then calls
 * ChangeImagesByFlag. That method rebuilds the visible objects and reel sprites from the flags
 * alone, so reopening the view shows the same state.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Detail6_Slot_Controller : L4_LayoutController{

	private SpriteManager roomSpriteManager;
	/// <summary>
	/// Static, but replaced on every open with the dictionary Layout_Game builds from this layout's
	/// children, keyed by object name.
	/// </summary>
	private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();


	//ページが開いたら
	public override IEnumerator OnActiveLayout(){

		UserData.IsDetail = true;

		Layout_Game.roomGO = new Dictionary<string, GameObject>();
		Layout_Game.GetAllGameObject(this.gameObject); //事前に配置しているPrefabを取得する
		roomGO = Layout_Game.roomGO;
		// Must be loaded before the first ChangeImagesByFlag call, because the reel branches read
		// their sprites from it.
		roomSpriteManager = L4_Asset.LoadPrefab("Room6_1Sprite_SpriteManager").GetComponent<SpriteManager>();

		ChangeImagesByFlag();

		//カーソル表示	
		Layout_Game.SetArrow("B");

		//✖
		L4_ClickEvent.SetOnClickEvent(roomGO["Batsu"], delegate(){ Layout_Game.ChangeRoom(UserData.nowRoom, "normal");}, false);

		//レバー
		L4_ClickEvent.SetOnClickEvent(roomGO["Lever1"],  delegate(){ RollSlot(); }, false);
		//ストップ
		L4_ClickEvent.SetOnClickEvent(roomGO["Leel"],  delegate(){ StopSlot(); }, false);
		//お人形
		L4_ClickEvent.SetOnClickEvent(roomGO["ItemSlime"],  delegate(){ ItemCatDollGet(); }, false);

		ChangeImagesByFlag(); //一かその他かの選択を実施

		//レイアウトが開くとき
		yield return null;

	}// OnActiveLayout


	//各画像の表示非表示
	private void ChangeImagesByFlag(){

		// The three blocks run in order and each later one overwrites the reel sprites, so the
		// furthest flag wins. For example, with all three flags set the reels end as Slot_Leel3,
		// Slot_Leel2 and Slot_Leel5. Objects are only ever switched one way here, so their
		// starting visibility comes from the layout itself.
		if(UserData.flags["ItemCanOpenUse"]){
			roomGO["Relief"].SetActive(true);
			roomGO["Leel"].SetActive(true);

			//リール
			roomGO["Leel1"].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Slot_Leel4");
			roomGO["Leel2"].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Slot_Leel4");
			roomGO["Leel3"].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Slot_Leel4");

		}


		if(UserData.flags["RoolSlot"]){
			roomGO["Lever1"].SetActive(false);
			roomGO["Lever2"].SetActive(true);

			//リール
			roomGO["Leel1"].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Slot_Leel1");
			roomGO["Leel2"].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Slot_Leel1");
			roomGO["Leel3"].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Slot_Leel1");
		}

		if(UserData.flags["StopSlot"]){

			//リール
			roomGO["Leel1"].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Slot_Leel3");
			roomGO["Leel2"].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Slot_Leel2");
			roomGO["Leel3"].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Slot_Leel5");

			//お人形
			if(!UserData.flags["ItemCatDollGet"]){
				roomGO["ItemSlime"].SetActive(true);
			}else{
				roomGO["ItemSlime"].SetActive(false);
			}
		}


	}// ChangeImagesByFlag


	//スロットを回す
	private void RollSlot(){
		//スイッチ入れてない場合
		if(!UserData.flags["ItemCanOpenUse"]){
			//台詞イベント
			Layout_Game.StartEvent(new EventData[] {
				new EventData{ data = "電源が入ってない～,,Airi,Odoroki", clickWaitFlag = true },
			});
			// Without ItemCanOpenUse only the dialogue plays and no flag changes, so the lever can
			// be tried again.
			return;
		}

		//演出イベント
		Layout_Game.StartEvent(new EventData[] {
			new EventData{ data = "落ち着くのよ愛里…！よーく見て…！,lever,Airi,Ikari", clickWaitFlag = true },
		});

		//回転FLAGをON
		UserData.flags["RoolSlot"] = true;

		ChangeImagesByFlag();

	}// RollSlot

	//スロットを止める
	private void StopSlot(){
		//回ってない場合
		if(!UserData.flags["RoolSlot"]){
			// Stopping is ignored until RollSlot has set RoolSlot.
			return;
		}

		//ストップ済み
		if(UserData.flags["StopSlot"]){
			// Keeps the miss dialogue from replaying after the reels have stopped.
			return;
		}

		//演出イベント
		Layout_Game.StartEvent(new EventData[] {
			new EventData{ data = "あちゃ～外れちゃった……\nあれっ？何か出てきた？,hazure,Airi,Kanashimi", clickWaitFlag = true },
		});

		//ストップFLAGをON
		UserData.flags["StopSlot"] = true;

		ChangeImagesByFlag();

	}// StopSlot

	//ねこのお人形を取る
	private void ItemCatDollGet(){
		//アイテム数いっぱい
		if(UserData.flags["itemMax"]){
			// No flag is set on a full inventory, so the doll stays visible and can be clicked
			// again later.
			Layout_Game.IsItemMax();
			return;
		}
		Layout_Game.GetItem(8);

		// Set after GetItem, so the following ChangeImagesByFlag hides the doll here and Room6's
		// Slot4 image is shown later.
		UserData.flags["ItemCatDollGet"] = true;

		//演出イベント
		Layout_Game.StartEvent(new EventData[] {
			new EventData{ data = "猫のお人形だ♪,item_get,Airi,Normal", clickWaitFlag = true },
		});


		ChangeImagesByFlag();

	}// ItemCatDollGet

}// CLASS END
