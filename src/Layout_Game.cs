/*
 * Runs the room-exploration game screen. OnActiveLayout indexes every descendant by name into GO,
 * caches text and face components, loads both sprite managers, wires the arrow, hint, dialogue and
 * six item-slot buttons, then builds the starting room. Most members are static and use those
 * cached fields, so they need OnActiveLayout to have run first. Room changes swap prefabs under
 * Room behind a blackout. Dialogue is an EventData array advanced by clicks. The six-slot bag
 * lives in UserData.itemBag and UserData.flags and is redrawn by SetItemBagImage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

//----------------------------------------------------
// ・ゲーム場面・レイアウト
//----------------------------------------------------
public class Layout_Game : L4_LayoutController
{
	/// <summary>
	/// Name-to-object index of this layout's descendants. After OnActiveLayout it is the same
	/// instance as roomGO.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
	static Transform parent;
	static TextMeshPro tap1TM, tap2TM, nameTM, roomTM;
	static SpriteRenderer characterSR;

	public static SpriteManager spriteManager;
    public static SpriteManager iconSpriteManager;

	/// <summary>
	/// Caption for each room number from 1 to 9. A room number outside this range throws
	/// KeyNotFoundException when its caption is shown.
	/// </summary>
	public static Dictionary<int, string> roomName = new Dictionary<int, string>{
		{1, "屋根裏"},
		{2, "物置"},
		{3, "休憩所"},
		{4, "会計所"},
		{5, "福引所"},
		{6, "酒場"},
		{7, "調理場"},
		{8, "秘密の部屋"},
		{9, "VIPルーム"},
	};
	
	/// <summary>
	/// When true, SetRoom keeps the current UserData.nowRoom instead of choosing a start room, then
	/// clears this flag.
	/// </summary>
	public static bool showHint = false;
	static Dictionary<int, ItemSettingBase> itemData;

    public static List<string> backRoom;
	
	public static int popItemNumber = 0;
	/// <summary>
	/// Lines of the running event; eventStep indexes the line being shown.
	/// </summary>
	static EventData[] allEventData;
	static int eventStep;

    string firstRoom;

	// コンストラクタ
	public Layout_Game()
	{
	}
	
	/// <summary>
	/// Recursively stores every descendant under its name, depth-first. A later object with the
	/// same name overwrites an earlier one. roomGO is not cleared here, so entries from earlier
	/// calls remain.
	/// </summary>
	public static void GetAllGameObject(GameObject target) {
        var children = target.GetComponentInChildren<Transform>();
        if (children.childCount == 0) return;
 
        foreach (Transform child in children) {
            roomGO[child.name] = child.gameObject;
            GetAllGameObject(child.gameObject);
        }
    }
	
	// レイアウト開始時処理
	public override IEnumerator OnActiveLayout() {
		
        UserData.flags["isTutorial"] = true;

		//GOのkey探し用Dictionary作成
		GetAllGameObject(gameObject);
		// Both fields now share one dictionary, so changes through either are seen by the other.
		GO = roomGO;
	
		//複製オブジェクトの親Transform
		parent = Find("Room").transform;
		
		//タップテキスト関連
		tap1TM = GO["TapText1"].GetComponent<TextMeshPro>();
		tap2TM = GO["TapText2"].GetComponent<TextMeshPro>();
		nameTM = GO["NameText"].GetComponent<TextMeshPro>();
		roomTM = GO["RoomName"].GetComponent<TextMeshPro>();
		characterSR = GO["Face"].GetComponent<SpriteRenderer>();
		
		//スプライト設定
		spriteManager = L4_Asset.LoadPrefab("ItemSprite_SpriteManager").GetComponent<SpriteManager>();
        iconSpriteManager = L4_Asset.LoadPrefab("TextIconSprite_SpriteManager").GetComponent<SpriteManager>();

		itemData = ItemSetting.itemSetting;

		//ボタンコールバック
		L4_ClickEvent.SetOnClickEvent (GO["Left"], () => {
			UserData.nowRoom -= 1;
			ChangeRoom(UserData.nowRoom);
		});
		L4_ClickEvent.SetOnClickEvent (GO["Right"], () => {
			UserData.nowRoom += 1;
			ChangeRoom(UserData.nowRoom);
		});
		// Outside a detail view, Back maps rooms 7 to 9 onto 4 to 6 (e.g. 8 becomes 5) and room 2
		// onto 3. Other rooms, and any detail view, reload the current room unchanged.
		L4_ClickEvent.SetOnClickEvent (GO["Back"], () => {
			if (UserData.IsDetail == false) {
				if (UserData.nowRoom >= 7) {
					UserData.nowRoom -= 3;
				} else if (UserData.nowRoom == 2) {
					UserData.nowRoom = 3;
				}
			}
			ChangeRoom(UserData.nowRoom);
		});

		L4_ClickEvent.SetOnClickEvent (GO["HintButton"], () => {
			ChangeLayout("Layout_HintList");
		});

		L4_ClickEvent.SetOnClickEvent (GO["TapTextClickTarget"], () => {
			OnClickEvent();
		});

		L4_ClickEvent.SetOnClickEvent (GO["ItemBase_1"], () => {
			OnClickItemBag(1);
		});
		L4_ClickEvent.SetOnClickEvent (GO["ItemBase_2"], () => {
			OnClickItemBag(2);
		});
		L4_ClickEvent.SetOnClickEvent (GO["ItemBase_3"], () => {
			OnClickItemBag(3);
		});
		L4_ClickEvent.SetOnClickEvent (GO["ItemBase_4"], () => {
			OnClickItemBag(4);
		});
		L4_ClickEvent.SetOnClickEvent (GO["ItemBase_5"], () => {
			OnClickItemBag(5);
		});
		L4_ClickEvent.SetOnClickEvent (GO["ItemBase_6"], () => {
			OnClickItemBag(6);
		});


		SetRoom();
		SetItemBagImage();

        //部屋全体の表示が終わって、タップ可能なタイミングでバナー広告を表示をさせる
        AdController.ShowBanner();

        //5回目の時は全画面広告
        if (UserData.setting["showHintCount"] >= 5)
        {
            // Whenever showHintCount is 5 or more on entry, an interstitial is shown and the count
            // is reset to 0.
            AdController.ShowAdXInterstitial(null);
            UserData.setting["showHintCount"] = 0;
        }

		yield return null;
	}
	
	void Update() {
		// The pause flag is consumed once. An interstitial follows only when pauseCount is even
		// and no story is playing, e.g. a count of 3 shows nothing.
		if (true == UserData.flags["pause"]) {
			UserData.flags["pause"] = false;

            //2の倍数の時は全画面広告
            if (UserData.setting["pauseCount"] % 2 != 0)
            {
                return;
            }

            if (Story_Controller.isStory)
            {
                return;
            }
			AdController.ShowAdXInterstitial(null);
			
		}
	}

	//部屋設定
	void SetRoom() {

		// Without showHint, the start room is 2 while Room2Start is set and ItemCatHandUse_Ceiling
		// is not; otherwise it is 1.
		if (showHint == false) {
			if (UserData.flags["Room2Start"] == true && UserData.flags["ItemCatHandUse_Ceiling"] == false) {
				UserData.nowRoom = 2;
			} else {
				UserData.nowRoom = 1;
			}
		}
		else {
			showHint = false;
		}

		firstRoom = "Room" + UserData.nowRoom + "_Normal";
		roomTM.text = roomName[UserData.nowRoom];

		// The prefab name comes from the room number, e.g. room 3 loads "Room3_Normal", and the
		// instance is parented under Room.
		GameObject RoomObject = Instantiate(L4_Asset.LoadPrefab(firstRoom));
		RoomObject.transform.parent = parent;

		GO["TapTextArea"].SetActive(false);

        L4_BlackOutController.FromBlack();

        AdController.Check();
	}
	
	//ユーザーのnowRoomの部屋を呼ぶ
	public static void ChangeRoom(int roomNumber, string detailName = "normal") {
        // The swap happens inside the ToBlack callback, so it stays hidden behind the blackout.
        // backRoom is reset immediately.
        backRoom = new List<string>();
		L4_BlackOutController.ToBlack(() => {
			// Destroy is deferred to the end of the frame, so childCount stays fixed during the
			// loop and every child is removed.
			for (var i = 0; i < parent.childCount; i++) {
				Destroy(parent.GetChild(i).gameObject);
			}

			// Any detail name other than "normal" stacks a detail prefab over the room, e.g. room
			// 4 with "box" loads Detail4_box.
			if (detailName == "normal") {
				GameObject newRoom = Instantiate(L4_Asset.LoadPrefab("Room" + roomNumber + "_Normal"));
				newRoom.transform.parent = parent;
			} else {
				GameObject newRoom = Instantiate(L4_Asset.LoadPrefab("Room" + roomNumber + "_Normal"));
				newRoom.transform.parent = parent;

				GameObject newDetail = Instantiate(L4_Asset.LoadPrefab("Detail" + roomNumber + "_" + detailName));
				newDetail.transform.parent = parent;
			}
			
			
			// The caption reads UserData.nowRoom, not roomNumber, so the two must match by the
			// time this runs.
			roomTM.text = roomName[UserData.nowRoom];
			L4_BlackOutController.FromBlack();

            AdController.Check();

			// Leaving a room drops any item selection, and the bag is redrawn only if something
			// was selected.
			if (UserData.selectedItem != 0) {
				UserData.selectedItem = 0;
				SetItemBagImage();
			}
		});
	}
	
	//画像ボタン
	public static void SetArrow(string arrow) {
		// The code picks which of Left, Right and Back to show: L and R are single arrows, B is
		// Back, N hides all three. Unrecognised codes leave the arrows as they were, but Button is
		// enabled in every case.
		switch (arrow) {
			case "L":
				GO["Left"].SetActive(true);
				GO["Right"].SetActive(false);
				GO["Back"].SetActive(false);
				break;
			case "R":
				GO["Left"].SetActive(false);
				GO["Right"].SetActive(true);
				GO["Back"].SetActive(false);
				break;
			case "LR":
				GO["Left"].SetActive(true);
				GO["Right"].SetActive(true);
				GO["Back"].SetActive(false);
				break;
			case "BL":
				GO["Left"].SetActive(true);
				GO["Right"].SetActive(false);
				GO["Back"].SetActive(true);
				break;
			case "BR":
				GO["Left"].SetActive(false);
				GO["Right"].SetActive(true);
				GO["Back"].SetActive(true);
				break;
			case "B":
				GO["Left"].SetActive(false);
				GO["Right"].SetActive(false);
				GO["Back"].SetActive(true);
				break;
			case "N":
				GO["Left"].SetActive(false);
				GO["Right"].SetActive(false);
				GO["Back"].SetActive(false);
				break;
		}
		GO["Button"].SetActive(true);
	}

	public static void GetItem(int itemNumber) {
		popItemNumber = itemNumber;

		// The item goes into the first empty slot from 1 to 6 and opens the get-item popup. With
		// all six full nothing is stored and no popup opens, though popItemNumber is still
		// updated.
		for (int num = 1; num <= 6; num++) {
			if (UserData.itemBag[num] == 0) {
				UserData.itemBag[num] = itemNumber;
				OpenPopup();
				SetItemBagImage();
				UserData.flags["itemBox" + num  ] = true;
				break;
			}
		}
		
		// itemMax is set only when all six itemBox flags are true.
		if (UserData.flags["itemBox1"] && UserData.flags["itemBox2"] && UserData.flags["itemBox3"] && UserData.flags["itemBox4"] && UserData.flags["itemBox5"] && UserData.flags["itemBox6"]) {
			UserData.flags["itemMax"] = true;
		}

	}

	public static void IsItemMax() {
		Popup_ItemMax.View();

	}

	public static void UseItem(int itemNumber) {
		// Does nothing unless an item is selected. Then every slot holding itemNumber is emptied,
		// not only the first.
		if (UserData.selectedItem == 0) {
			return;
		}
		
		for (int num = 1; num <= 6; num++) {
			if (UserData.itemBag[num] == itemNumber) {
				UserData.itemBag[num] = 0;
				UserData.flags["itemBox" + num  ] = false;
				UserData.flags["itemMax"] = false;
			}
		}

		UserData.selectedItem = 0;
		SetItemBagImage();

	}

	/// <summary>
	/// Works like UseItem but does not require a selection, so the item is removed whatever is
	/// selected.
	/// </summary>
	public static void LostItem(int itemNumber) {
		for (int num = 1; num <= 6; num++) {
			if (UserData.itemBag[num] == itemNumber) {
				UserData.itemBag[num] = 0;
				UserData.flags["itemBox" + num  ] = false;
				UserData.flags["itemMax"] = false;
			}
		}

		UserData.selectedItem = 0;
		SetItemBagImage();
	}

	/// <summary>
	/// A slot value of 0 hides the icon and highlight. Any other value shows sprite "Item_{value}"
	/// and highlights the slot if it holds the selected item.
	/// </summary>
	static void SetItemBagImage() {
		for (int i = 1; i <= 6; i++) {
			if (UserData.itemBag[i] == 0) {
				GO["Item_" + i].SetActive(false);
				GO["ItemSelect_" + i].SetActive(false);
			}
			else {
				GO["Item_" + i].GetComponent<SpriteRenderer>().sprite = spriteManager.GetSprite("Item_" + UserData.itemBag[i]);
				GO["Item_" + i].SetActive(true);

				if (UserData.itemBag[i] == UserData.selectedItem) {
					GO["ItemSelect_" + i].SetActive(true);
				}
				else {
					GO["ItemSelect_" + i].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// A first tap on a filled slot selects its item. Tapping the selected item again opens its
	/// popup and a one-line event with its description. Tapping an empty slot clears the selection.
	/// </summary>
	static void OnClickItemBag(int number) {

		if (UserData.itemBag[number] == 0) {
			UserData.selectedItem = 0;
			SetItemBagImage();
			return;
		}

		if (UserData.itemBag[number] == UserData.selectedItem) {

			popItemNumber = UserData.selectedItem;
			OpenPopup();

			// The sound field is left empty and Airi is the speaker, so "text,,Airi,face" splits
			// into four fields.
			StartEvent(new EventData[]{
				new EventData{data = itemData[popItemNumber].itemText + ",,Airi," + itemData[popItemNumber].face, clickWaitFlag = true}
			});
		}
		else {
			UserData.selectedItem = UserData.itemBag[number];
		}

		SetItemBagImage();
	}

	public static void OpenPopup() {
		Popup_GetItem.View();
	}

	public static void OpenStory(int storyNumber) {
		Story_Controller.storyNumber = storyNumber;
		GameObject newStory = Instantiate(L4_Asset.LoadPrefab("Story"));
		newStory.transform.parent = parent;
	}
	
	/// <summary>
	/// Expects at least four fields, in order: text, sound effect, speaker and face.
	/// </summary>
	public static void SetTapText(string[] splited) {
		string text = splited[0];
		string se = splited[1];
		string name = splited[2];
        string face = splited[3];

		// An empty speaker shows the text as narration in TapText2, with the name plate hidden.
		if (name != string.Empty) {
			tap1TM.text = text;

			// Airi is shown as 愛里 with icon "Airi_{face}". Any other speaker is shown as ねこ, with
			// the face value itself as the icon name.
			if (name == "Airi") {
				nameTM.text = "愛里";
				characterSR.sprite = iconSpriteManager.GetSprite(name + "_" + face);
			}
			else {
				nameTM.text = "ねこ";
				characterSR.sprite = iconSpriteManager.GetSprite(face);
			}		

			GO["TapText1"].SetActive(true);
			GO["Name"].SetActive(true);
			GO["TapText2"].SetActive(false);
		}
		else {
			tap2TM.text = text;
			GO["TapText2"].SetActive(true);
			GO["TapText1"].SetActive(false);
			GO["Name"].SetActive(false);
		}

		if (se != string.Empty) {
			L4_Sound.PlaySE(se, 1);
		}

		GO["TapTextArea"].SetActive(true);
	}

	static void EventGetItem(int itemNumber) {
		GetItem(itemNumber);
	}	

	/// <summary>
	/// Needs at least one line, since eventData[0] is shown at once.
	/// </summary>
	public static void  StartEvent(params EventData[] eventData) {

		eventStep = 0;
		allEventData = eventData;
		EventOneLine(eventData[0]);
	}

	static void EventOneLine(EventData oneLineEventData) {
		string[] splited =  oneLineEventData.data.Split(',');

		SetTapText(splited);

		// An item grant happens as its line is displayed, before any click wait.
		if (oneLineEventData.itemGet == true) {
			EventGetItem(oneLineEventData.getItemNumber);
		}

		// A click-wait line stops here until OnClickEvent advances the event. Other lines chain
		// straight into the next within the same call.
		if (oneLineEventData.clickWaitFlag == true) {
			GO["TapTextClickTarget"].SetActive(true);
			return;
		} else {
			eventStep += 1;
			if (IsEventEnd()) {
				return;
			}
			EventOneLine(allEventData[eventStep]);
			return;
		}
	}
	
	void OnClickEvent() {
		eventStep += 1;
		if (IsEventEnd()) {
			return;
		}

		EventOneLine(allEventData[eventStep]);
	}
	
	/// <summary>
	/// Ends once eventStep reaches the array length (e.g. step 3 of a 3-line event) and hides every
	/// text area.
	/// </summary>
	static bool IsEventEnd() {
		if (eventStep + 1 > allEventData.Length) {
			GO["TapTextArea"].SetActive(false);
			GO["TapText1"].SetActive(false);
			GO["TapText2"].SetActive(false);
			return true;
		}
		else {
			return false;
		}

	}

    public static void SetTutorial()
    {
        Popup_Tutorial.View();
    }

}
