/*
 * Runs the treasure box close-up: a three-panel number lock, a spot where item 25 is used, and a
 * pickup for item 26. Panel clicks step the digits held in answer and swap each panel's sprite
 * from a sprite manager loaded on activation. OK compares answer with correctAnswer. A mismatch
 * resets the panels; a match sets Room1_QuestTreasureBox and calls LostItem(23). Each state change
 * writes UserData.flags first and then calls ChangeImagesByFlag, which derives object visibility
 * from those flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail1_TreasureBox_Controller : L4_LayoutController
{
	SpriteManager roomSpriteManager;
	static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	/// <summary>
	/// No panel maps to index 0, because panels are numbered 1 to 3. It stays 0 and always matches
	/// correctAnswer[0], so the lock is solved when panels 1, 2 and 3 read 9, 1 and 6.
	/// </summary>
	int[] answer = new int[4]{0,0,0,0};
	int[] correctAnswer = new int[4]{0,9,1,6};
	bool isEqual = true;

    public override IEnumerator OnActiveLayout()
    {
		UserData.IsDetail = true;

		Layout_Game.roomGO = new Dictionary<string, GameObject> ();
		Layout_Game.GetAllGameObject(this.gameObject);
		roomGO = Layout_Game.roomGO;
		roomSpriteManager = L4_Asset.LoadPrefab("Room1_2Sprite_SpriteManager").GetComponent<SpriteManager>();

		//矢印設定
		Layout_Game.SetArrow("B");

		//場所のボタンクリックイベント登録
		L4_ClickEvent.SetOnClickEvent(roomGO["Batsu"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"normal");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["CatHand1"], () => {
			ItemCatHandUse();
		},false);


		for (int i = 1; i<= 3; i++) {
			// The for variable is a single variable shared by every lambda. Without this copy,
			// each handler would read its final value 4 and call OnClickPanel(4), which is past
			// the end of answer.
			int i_Copy = i;
			L4_ClickEvent.SetOnClickEvent (roomGO ["Panel_" + i_Copy], () => {
				OnClickPanel (i_Copy);
			},true);
		}


		L4_ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], () => {
			AnswerCheck();
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["ItemPierc"], () => {
			ItemPiercGet();
		},false);
		
		ChangeImagesByFlag ();
		yield return null;
    }

	void ChangeImagesByFlag(){
		
		if (UserData.flags ["ItemCatHandUse_TreasureBox"]) {
			roomGO ["CatHand1"].SetActive (false);
			roomGO ["CatHand2"].SetActive (true);
			roomGO ["Base"].SetActive (true);
		}

		// This block runs after the CatHand block. Once the box is open, Base therefore ends
		// inactive, even though the first block just activated it.
		if (UserData.flags ["Room1_QuestTreasureBox"]) {
			roomGO ["TreasureBoxClose"].SetActive (false);
			roomGO ["TreasureBoxOpen"].SetActive (true);
			roomGO ["Base"].SetActive (false);
		}

		if (UserData.flags ["ItemPiercGet"]) {
			roomGO ["ItemPierc"].SetActive (false);
		}
	}

	void ItemCatHandUse(){

		if (UserData.selectedItem != 25) {

			if (!UserData.flags["SetHeadband"]) {
				Layout_Game.StartEvent (new EventData[]{
					new EventData () {
						data = "猫のお宝でも入ってるのかな？,,Airi,NormalNo",
						clickWaitFlag = true,
					},
				});
			} else {
				Layout_Game.StartEvent (new EventData[]{
					new EventData () {
						data = "猫のお宝でも入ってるのかな？,,Airi,Normal",
						clickWaitFlag = true,
					},
				});
			}
			return;
		}

		UserData.flags ["ItemCatHandUse_TreasureBox"] = true;
		Layout_Game.StartEvent (new EventData[]{
			new EventData () {
				data = "お手を拝借～♪,,Airi,Warai",
				clickWaitFlag = true,
			},
		});

		ChangeImagesByFlag ();	
	}


	void ItemPiercGet(){

		// Returning before GetItem and the flag leaves the piercing visible, so it can be picked
		// up later once there is room.
		if (UserData.flags ["itemMax"]) {
			Layout_Game.IsItemMax ();
			return;
		}

		Layout_Game.GetItem (26);
		UserData.flags ["ItemPiercGet"] = true;

		Layout_Game.StartEvent (new EventData[]{
			new EventData () {
				data = "かわいい！愛里も今度ピアス開けようかな♪,item_get,Airi,Warai",
				clickWaitFlag = true,
			},
		});
		ChangeImagesByFlag ();
	}

	void Reset(){
		// The loop starts at 1 because index 0 has no panel. Each panel goes back to 0 and shows
		// the Number_0 sprite.
		for (int i = 1; i <= answer.Length-1; i++) {
			answer[i] = 0;
			roomGO["Panel_"+i].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Number_"+answer[i]);
		}
	}

	void OnClickPanel(int panelNumber){
		// Cycles 0 to 9 and wraps: a panel showing 8 becomes 9, and one showing 9 becomes 0. The
		// sprite name is built from the new digit, for example Number_0.
		if (answer [panelNumber] < 9) {
			answer [panelNumber] += 1;
		} else {
			answer [panelNumber] = 0;
		}

		roomGO["Panel_"+panelNumber].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Number_"+answer[panelNumber]);
	}


	void AnswerCheck(){

		// Reset on every check so that a mismatch from an earlier attempt does not carry over. The
		// loop stops at the first differing index.
		isEqual = true;

		for (int i = 0; i <= answer.Length-1; i++) {

			if (!correctAnswer[i].Equals(answer[i])) {
				isEqual = false;
				break;
			}
		}

		if (!isEqual) {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "間違えちゃったみたい,hazure,Airi,Kanashimi",
					clickWaitFlag = true,
				},
			});
			Reset();
		} else {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "いえ～い大正解！,answer,Airi,Warai",
					clickWaitFlag = true,
				},
			});
			UserData.flags ["Room1_QuestTreasureBox"] = true;
			Layout_Game.LostItem (23);
			ChangeImagesByFlag();
		}
	}
}
