/*
 * Runs a shooting gallery where, with item 16 selected, each of six dolls can be hit once per
 * round. Each hit adds that doll's value to answer and shows its marker. After three distinct
 * hits, AnswerCheck compares the total with 21. Success sets Room8_QuestCest, consumes item 16 and
 * shows the bonito flakes to take. Failure resets the round.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Detail8_Chest_Controller : L4_LayoutController{

	private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	/// <summary>
	/// Counts distinct dolls hit this round; AnswerCheck acts only when it reaches 3.
	/// </summary>
	private int pushCount; //ボタンを押した回数
	private int answer; //合計
	private int correctAnswer = 21; //正解の合計
	/// <summary>
	/// Index 0 is unused; dolls 1 to 6 add 11, 7, 9, 1, 3 and 5. Three hits reach 21 only as
	/// 11+7+3, 11+9+1 or 7+9+5.
	/// </summary>
	private int[] buttonCount = { 0, 11, 7, 9, 1, 3, 5 }; //連想配列、ボタンを押した時に加算する数
	/// <summary>
	/// Sized 7 so indices 1 to 6 match the doll numbers; a set entry stops a second hit on the same
	/// doll from counting.
	/// </summary>
	private bool[] pushFlag = new bool[7]; //２重押しを防ぐ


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


		for ( int i = 1; i <= 6; i++) {
			//匿名メソッド内で各ループ処理変奇数使用する場合はコピーを使用する必要がある。
			int i_Copy = i;
			// The keys "Batsu1" to "Batsu6" used below are the per-doll hit markers, not the close
			// button "Batsu".
			L4_ClickEvent.SetOnClickEvent(roomGO["Doll" + i_Copy], delegate(){ OnClickDoll(i_Copy); } , false);

		}


		L4_ClickEvent.SetOnClickEvent(roomGO["ItemKatsuobushi"],  delegate(){ ItemKatsuobushiGet(); }, false );



		//ロードしていない時だけリセット
		if(!UserData.flags["Room8_QuestCest"]){
			// Skipped once solved, so the finished state is left as it is.
			Reset();
		}


		ChangeImagesByFlag(); //一かその他かの選択を実施

		//レイアウトが開くとき
		yield return null;

	}// OnActiveLayout


	//各画像の表示非表示
	private void ChangeImagesByFlag(){

		if(UserData.flags["Room8_QuestCest"]){
			roomGO["PanelClose"].SetActive(false);
			roomGO["ItemKatsuobushi"].SetActive(true);
		}


		if(UserData.flags["ItemKatsuobushiGet"]){
			roomGO["ItemKatsuobushi"].SetActive(false);
		}



	}// ChangeImagesByFlag




	//鰹節
	private void ItemKatsuobushiGet(){
		//アイテム数いっぱい
		if(UserData.flags["itemMax"]){
			Layout_Game.IsItemMax();
			//処理を中断
			return;
		}

		Layout_Game.GetItem(17);

		UserData.flags["ItemKatsuobushiGet"] = true;


		//演出イベント
		Layout_Game.StartEvent(new EventData[] {
			new EventData{ data = "立派な鰹節ね！,item_get,Airi,Warai", clickWaitFlag = true },
		});

		ChangeImagesByFlag();

	}// ItemKatsuobushiGet



	//Dollを全て裏返して１回戦開始（リセットボタンは不要）
	private void Reset() {
		//作動
		pushCount = 0;
		answer =0; 

		for ( int i = 1; i <= buttonCount.Length-1; i++) {
			pushFlag[i] = false;
			// Hides the marker so the next round starts with no dolls shown as hit.
			roomGO["Batsu" + i].SetActive(false);
		}



	}//Reset


	//ボタンが押された時に呼ばれる
	private void OnClickDoll(int buttonNumber) {

		//アイテムを持っていない場合
		if(UserData.selectedItem != 16){
			//初回以外はここで処理を抜ける
			if(UserData.flags["Room8_QuestCest"]){return;}

			//演出イベント
			Layout_Game.StartEvent(new EventData[] {
				new EventData{ data = "立派な射的場！でも銃がないわね,,Airi,Odoroki", clickWaitFlag =  true},
			});


		}else{

			for ( int i = 1; i <= buttonCount.Length-1; i++) {
				// The loop touches only the clicked doll, and only if it has not been hit this
				// round.
				if(i== buttonNumber && !pushFlag[i]){
					//効果音
					L4_Sound.PlaySE("pachinko",1f);

					pushCount++;
					answer += buttonCount[i];
					pushFlag[i] = true;
					roomGO["Batsu" + i].SetActive(true);

				}
			}

			//３回押された時
			AnswerCheck();
		}

	}//OnClickDoll

	//合計値を調べる
	private void AnswerCheck() {

		//３回押されるまでは判定しない
		if(pushCount != 3){
			// Called after every click with the item, including repeat clicks on a hit doll, which
			// leave pushCount unchanged.
			return;
		}
		
		//正解
		if(answer == correctAnswer){

			// On a match, for example dolls 1, 2 and 5 giving 11+7+3=21, the round ends in
			// success.
			Layout_Game.StartEvent(new EventData[]{
				new EventData{data = "ナイスショット！,level_up,Airi,Warai", clickWaitFlag =  true},
			});

			for ( int i = 1; i <= buttonCount.Length-1; i++) {
				// Marking every doll as hit makes any later click with item 16 add nothing.
				pushFlag[i] = true;
			}

			UserData.flags["Room8_QuestCest"] = true;

			//使用したアイテムを消す
			Layout_Game.UseItem(16);
			// Opens the panel and shows the bonito flakes through the Room8_QuestCest branch.
			ChangeImagesByFlag();

		}else{
			//初回は演出前にリセットするので、２回目以降が処理対象
			Layout_Game.StartEvent(new EventData[]{
				new EventData{data = "あ～ん外れた！もう一回！,hazure,Airi,Kanashimi", clickWaitFlag =  true},
			});
			// A wrong total clears all three hits, so a new round starts from zero.
			Reset();
		}


	}//AnswerCheck




}// CLASS END
