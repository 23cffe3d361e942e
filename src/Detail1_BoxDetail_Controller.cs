/*
 * Runs a puzzle where the player picks one of five figures and drops it on one of three numbered
 * slots; filling the slots with Blue, Orange and Yellow in that order fades in a key that can then
 * be collected. The click handlers set up on activation call SelectCat and MoveCat, which share
 * the selected name, the answer array and the slot count. AnswerCheck judges the array once all
 * three slots are filled. Once the Room1_QuestRank flag is set, the puzzle stays in its solved
 * layout.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Detail1_BoxDetail_Controller : L4_LayoutController
{
	/// <summary>
	/// After activation this points at the same dictionary as Layout_Game.roomGO; being static, it
	/// is shared by every instance of this controller.
	/// </summary>
	private static Dictionary<string, GameObject> roomGO = new Dictionary<string,GameObject>();
	private SpriteManager roomSpriteManager;

	/// <summary>
	/// Indexed by slot number 1 to 3; index 0 is never written, so it stays empty and matches the
	/// empty first entry of correctAnswer.
	/// </summary>
	private string[] answer = { string.Empty, string.Empty, string.Empty, string.Empty };
	private string[] correctAnswer = { string.Empty, "Blue", "Orange", "Yellow" };
	private string selectedCat = string.Empty;
	/// <summary>
	/// Home positions of the five figures; its keys also serve as the list of figure names that
	/// Reset and SelectCat loop over.
	/// </summary>
	private Dictionary<string, Vector3> startPos = new Dictionary<string, Vector3>() {
		{ "Red", new Vector3(-215f, -162f, -5f) },
		{ "Orange", new Vector3(-113f, -224f, -7f) },
		{ "Green", new Vector3(-10f, -145f, -5f) },
		{ "Blue", new Vector3(104f, -223f, -7f) },
		{ "Yellow", new Vector3(216f, -163f, -5f) }
	};
	private Vector3 firstPos = new Vector3(0f, 37f, -5f);
	private Vector3 secondPos = new Vector3(-139f, -4f, -5f);
	private Vector3 thirdPos = new Vector3(153f, -36f, -5f);
	private int pushCount = 0;
	/// <summary>
	/// Becomes false at the first mismatch and returns to true only in Reset.
	/// </summary>
	private bool isEqual = true;

	public override IEnumerator OnActiveLayout()
	{
		UserData.IsDetail = true;
		Layout_Game.roomGO = new Dictionary<string, GameObject>();	//ゲーム内部でのゲームオブジェクトの格納。
		Layout_Game.GetAllGameObject(gameObject);
		roomGO = Layout_Game.roomGO;

        roomSpriteManager = L4_Asset.LoadPrefab("Room1_1Sprite_SpriteManager").GetComponent<SpriteManager>();

		Layout_Game.SetArrow("B");

		L4_ClickEvent.SetOnClickEvent(roomGO ["Batsu"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom, "normal");
		});

		L4_ClickEvent.SetOnClickEvent(roomGO ["Red"], () => {
			SelectCat("Red");
		});
		L4_ClickEvent.SetOnClickEvent(roomGO ["Orange"], () => {
			SelectCat("Orange");
		});
		L4_ClickEvent.SetOnClickEvent(roomGO ["Green"], () => {
			SelectCat("Green");
		});
		L4_ClickEvent.SetOnClickEvent(roomGO ["Blue"], () => {
			SelectCat("Blue");
		});
		L4_ClickEvent.SetOnClickEvent(roomGO ["Yellow"], () => {
			SelectCat("Yellow");
		});

		// i_Copy gives each closure its own value; capturing i directly would make all three
		// handlers see the loop's final value, 4.
		for (int i = 1; i <= 3; i++) {	//それぞれのクリックイベントの設定
			int i_Copy = i;
			L4_ClickEvent.SetOnClickEvent(roomGO ["Allow_" + i_Copy], () => {
				MoveCat(i_Copy);
			});
		}

		L4_ClickEvent.SetOnClickEvent(roomGO ["ItemKey"], () => {
			ItemKeyGet();
		});

		// Only an unsolved puzzle is sent back to start positions; a solved one is laid out by
		// ChangeImagesByFlag.
		if (!UserData.flags["Room1_QuestRank"]) {
			Reset();
		}

		ChangeImagesByFlag();

		yield return null;
	}

	private void ChangeImagesByFlag(){
		//進捗の状態。
		if (UserData.flags ["Room1_QuestRank"]) {
            roomGO ["DetailBase"].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Box2_Background2");
			roomGO ["Blue"].transform.localPosition = firstPos;
			roomGO ["Orange"].transform.localPosition = secondPos;
			roomGO ["Yellow"].transform.localPosition = thirdPos;
			roomGO ["ItemKey"].SetActive(true);
			roomGO ["Arrow"].SetActive(false);
		}

		// Checked after the quest branch, which reactivates ItemKey, so a key already taken stays
		// hidden.
		if (UserData.flags ["ItemKeyGet"]) {
			roomGO ["ItemKey"].SetActive(false);
		}
	}

	private void ItemKeyGet(){
		if (UserData.flags ["itemMax"]) {
			Layout_Game.IsItemMax ();
		} else {
			Layout_Game.GetItem (34);	//挿してみたら脱出の鍵だった
			UserData.flags ["ItemKeyGet"] = true;

			Layout_Game.StartEvent(new []{new EventData {
				data = "鍵ゲット～♪,item_get,Airi,Warai",
				clickWaitFlag = true
			}});

			ChangeImagesByFlag ();
		}
	}

	private void Reset(){
		answer = new []{ string.Empty, string.Empty, string.Empty, string.Empty };
		selectedCat = string.Empty;
		pushCount = 0;
		isEqual = true;
		foreach (KeyValuePair<string, Vector3> pair in startPos) {
			roomGO [pair.Key].transform.localPosition = pair.Value;
		}
	}

	private void SelectCat(string name){	//選んだものの大きさを変えて、要素にnameを格納。
		if (UserData.flags ["Room1_QuestRank"]) {
			return;
		}

		// Any earlier selection shrinks back to normal size before the new one is enlarged.
		foreach (KeyValuePair<string, Vector3> pair in startPos) {
			roomGO [pair.Key].transform.localScale = new Vector3 (100f, 100f, 1f);
		}

		// A figure already in a slot cannot be reselected; the empty entries never match, because
		// name is always one of the five figure names.
		if (answer.Contains (name)) {	//既に回答に含まれていたら動かさないように
			return;
		}

		selectedCat = name;
		Vector3 v = roomGO [selectedCat].transform.localPosition;
		roomGO [selectedCat].transform.localPosition = new Vector3 (v.x, v.y, -10f);
		roomGO [selectedCat].transform.localScale = new Vector3 (120f, 120f, 1f);
	}

	private void MoveCat(int rank){
		if (UserData.flags ["Room1_QuestRank"]) {
			return;
		}

		if (selectedCat == string.Empty) {	//猫が選ばれていなかったら動かないように
			return;
		}

		// Counts filled slots. Example: Blue on slot 1 makes the count 1; Orange on slot 1 next
		// raises it to 2, then sends Blue home and drops it back to 1.
		pushCount++;
		if (answer [rank] != string.Empty) {
			roomGO [answer [rank]].transform.localPosition = startPos [answer [rank]];
			pushCount--;
		}

		//猫に応じてその位置から動かして、その猫の位置の選択を解除。
		if (rank == 1) {
			roomGO [selectedCat].transform.localPosition = firstPos;
		} else if (rank == 2) {
			roomGO [selectedCat].transform.localPosition = secondPos;
		} else if (rank == 3) {
			roomGO [selectedCat].transform.localPosition = thirdPos;
		}
		roomGO [selectedCat].transform.localScale = new Vector3 (100f, 100f, 1f);

		//配列に登録していく。
		answer.SetValue (selectedCat, rank);
		selectedCat = string.Empty;

		AnswerCheck();
	}

	private void AnswerCheck(){
		if (pushCount != 3) {
			return;
		}

		// Index 0 compares empty with empty, so only slots 1 to 3 decide the result.
		for (int i = 0; i <= answer.Length - 1; i++) {
			if (!correctAnswer [i].Equals (answer [i])) {
				isEqual = false;
				break;
			}
		}

		if (!isEqual) {
			Layout_Game.StartEvent(new []{new EventData {
				data = "間違えちゃったみたい,hazure,Airi,Kanashimi",
				clickWaitFlag = true
			}});

			// A wrong answer sends every figure home and clears the choices, including isEqual, so
			// the next attempt starts fresh.
			Reset();
		} else {
			Layout_Game.StartEvent( new []{new EventData {
				data = "優勝は青猫ちゃんでした～♪,answer,Airi,Warai",
				clickWaitFlag = true
			}} );

            roomGO ["DetailBase"].GetComponent<SpriteRenderer>().sprite = roomSpriteManager.GetSprite("Box2_Background2");

			KeyAnimation();
		}
	}

	//鍵にフェードインするアニメーション
	private void KeyAnimation(){

		SpriteRenderer key = roomGO ["ItemKey"].GetComponent<SpriteRenderer> ();

		// The movement callback's first value becomes the key's alpha, fading it in. The flag is
		// set only when the animation ends, and ChangeImagesByFlag then moves the figures to their
		// solved places and hides Arrow.
		SetAnimation("Key", 0f, 1f, 0f, 1f, L4_Easing.Linear, () => {	// start
			key.color = new Color(1f, 1f, 1f, 0f);
			roomGO ["ItemKey"].SetActive(true);
		}, (float r, float g) => { // movement
			key.color = new Color(1f, 1f, 1f, r);
		}, () => { // end
			UserData.flags ["Room1_QuestRank"] = true;
			ChangeImagesByFlag ();
		});
	}
}
