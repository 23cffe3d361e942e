/*
 * Runs a three-plate colour lock beside a pickable screw. Each plate click cycles its value
 * through 1 to 5 and swaps the plate sprite. The OK button compares all values with the target. A
 * match sets Room1_QuestSink, which opens the door and shows the meat. A mismatch plays a miss
 * line and returns every plate to 5.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Detail7_Sink_Controller : L4_LayoutController{

	private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
	private SpriteManager roomSpriteManager;

	/// <summary>
	/// Index 0 is never changed and matches the 0 in correctAnswer, so only indices 1 to 3, one per
	/// plate, decide the result.
	/// </summary>
	private int[] answer = { 0, 5, 5, 5 };
	private int[] correctAnswer = { 0, 2, 1, 4 };
	/// <summary>
	/// Recomputed by each AnswerCheck, so its value between checks is not read.
	/// </summary>
	private bool isEqual = true;


	//ページが開いたら
	public override IEnumerator OnActiveLayout(){

		UserData.IsDetail = true;

		Layout_Game.roomGO = new Dictionary<string, GameObject>();
		Layout_Game.GetAllGameObject(this.gameObject); //事前に配置しているPrefabを取得する
		roomGO = Layout_Game.roomGO;
		roomSpriteManager = L4_Asset.LoadPrefab("Room7_1Sprite_SpriteManager").GetComponent<SpriteManager>();


		ChangeImagesByFlag(); //一かその他かの選択を実施

		//カーソル表示	
		Layout_Game.SetArrow("B");


		//✖
		L4_ClickEvent.SetOnClickEvent(roomGO["Batsu"], delegate(){ Layout_Game.ChangeRoom(UserData.nowRoom, "normal"); }, false);

		//パネル
		for ( int i = 1; i <= 3; i++)
		{
			int i_Copy = i;
			// Copying the loop variable gives each delegate its own plate number instead of the
			// shared final value.
			L4_ClickEvent.SetOnClickEvent(roomGO["Plate_"+i], delegate(){ OnClickPanel(i_Copy); },true);
		}

		//OKボタン
		L4_ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], delegate(){ AnswerCheck(); }, false);

		//部品
		L4_ClickEvent.SetOnClickEvent(roomGO["ItemScrew"],  delegate(){ ItemScrewGet(); }, false );

		//オブジェクト
		L4_ClickEvent.SetOnClickEvent(roomGO["Meat"],  delegate(){ OnClickMeat(); }, false );


		// Runs on every open, so plate values are not kept between visits, even after the lock is
		// solved.
		Reset();


		ChangeImagesByFlag(); //一かその他かの選択を実施

		//レイアウトが開くとき
		yield return null;

	}// OnActiveLayout


	//各画像の表示非表示
	private void ChangeImagesByFlag(){

		if(UserData.flags["Room1_QuestSink"]){
			roomGO["DoorClose"].SetActive(false);
			roomGO["Meat"].SetActive(true);
		}

		if(UserData.flags["ItemScrewGet"]){
			roomGO["ItemScrew"].SetActive(false);
		}

	}// ChangeImagesByFlag





	//ネジ
	private void ItemScrewGet(){
		//アイテム数いっぱい
		if(UserData.flags["itemMax"]){
			Layout_Game.IsItemMax();
			//処理を中断
			return;
		}


		Layout_Game.GetItem(27);

		UserData.flags["ItemScrewGet"] = true;


		//演出イベント
		Layout_Game.StartEvent(new EventData[] {
			new EventData{ data = "何の部品かしら？,item_get,Airi,Normal", clickWaitFlag = true},
		});

		ChangeImagesByFlag();

	}// ItemScrewGet

	//オブジェクト
	private void OnClickMeat(){
		// The meat only reacts after the screw has been taken.
		if(!UserData.flags["ItemScrewGet"]){
			return;
		}

		//演出イベント
		Layout_Game.StartEvent(new EventData[] {
			new EventData{ data = "わあ～立派なお肉！愛里も食べたいなあ♪,,Airi,Odoroki", clickWaitFlag = true},
		});



	}// OnClickMeat



	//すべての色を消す
	private void Reset() {
		//作動
		for ( int i = 1; i <= answer.Length-1; i++) {
			answer[i] = 5;
			// Sprite names follow the value, so 5 shows Sink_Plate_5.
			roomGO["Plate_" + i].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Sink_Plate_"+answer[i]);
		}

		//正誤判定
		isEqual = true;
	}//Reset

	//パネルを押すたびに色を変える
	private void OnClickPanel(int panelNumber) {
		//5に達した時だけ1にリセット
		if (answer[panelNumber] < 5){
			// Values cycle 5→1→2→3→4→5. From the reset value 5, Plate_1 needs 2 clicks to reach 2,
			// Plate_2 needs 1 click to reach 1, and Plate_3 needs 4 clicks to reach 4.
			answer[panelNumber]++;
		}else{
			answer[panelNumber] = 1;
		}

		roomGO["Plate_" + panelNumber].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Sink_Plate_"+answer[panelNumber]);

	}//OnClickPanel

	//数値チェック
	private void AnswerCheck() {
		isEqual = true;

			//数値があわなかったらすべて消してFalseから始める
		for ( int i = 0; i <= answer.Length-1; i++) {
			// Stops at the first mismatch; one wrong plate fails the whole check.
			if (!correctAnswer[i].Equals(answer[i])) {
				isEqual = false;
				break;
			}
		}

		//演出
		if(!isEqual){

			Layout_Game.StartEvent(new EventData[]{
				new EventData{data = "間違えちゃったみたい,hazure,Airi,Kanashimi", clickWaitFlag =  true},
			});

			Reset();

		}else{

			Layout_Game.StartEvent(new EventData[]{
				new EventData{data = "いえ～い大正解！,answer,Airi,Warai", clickWaitFlag =  true},
			});

			// Room7_Normal_Controller also reads this flag to hide its left sink door and show the
			// meat.
			UserData.flags["Room1_QuestSink"] = true;

			ChangeImagesByFlag();

		}


	}//AnswerCheck




}// CLASS END
