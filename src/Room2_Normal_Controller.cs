/*
 * Sets up room 2's normal view, which holds the exit door and the ending. Activation sets
 * Room2Start, leaves detail mode, rebuilds the object lookup, loads a sprite manager and applies
 * flag-driven images. It then plays story 3 once and wires the clicks. The handlers for the cat
 * and the door set flags and refresh images. The open door starts story 16, and Story_Background1
 * triggers the fade and story 17.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Room2_Normal_Controller : L4_LayoutController
{
	static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
	SpriteManager roomSpriteManager;

    public override IEnumerator OnActiveLayout()
    {

		UserData.flags ["Room2Start"] = true;
		UserData.IsDetail = false;

		Layout_Game.roomGO = new Dictionary<string, GameObject> ();
		Layout_Game.GetAllGameObject (this.gameObject);
		roomGO = Layout_Game.roomGO;
		roomSpriteManager = L4_Asset.LoadPrefab ("Room2_1Sprite_SpriteManager").GetComponent<SpriteManager> ();


		// Images are synced before the story wait, so the room already shows its saved state while
		// story 3 is open.
		ChangeImagesByFlag ();

		if (!UserData.flags["ShowStory3"]) {
			yield return new WaitForSeconds (0.5f);
			Layout_Game.OpenStory (3);
			UserData.flags["ShowStory3"] = true;
		}

		//矢印設定
		Layout_Game.SetArrow("B");

		//場所のボタンクリックイベント登録

		L4_ClickEvent.SetOnClickEvent(roomGO["DoorOpen"], () => {
			L4_LayoutController.ChangeLayout("Layout_Clear");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["Box"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"WoodBox");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["Rope"], () => {
			OnClickRope();
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["Cat1"], () => {
			ItemPachinkoGet();
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["DoorClose"], () => {
			ItemKeyUse();
		},false);

		L4_ClickEvent.SetOnClickEvent (roomGO ["DoorOpen"], () => {
			EndingStart();
		}, false);

		L4_ClickEvent.SetOnClickEvent (roomGO ["Story_Background1"], () => {
			GameClear ();
		}, false);
		yield return null;
    }

	void ChangeImagesByFlag(){

		//缶きり
		if (UserData.flags["ItemCanOpenerGet"]) {
			roomGO ["ItemCanOpener"].SetActive (false);
		}

		//パンチンコ
		if (UserData.flags["ItemPachinkoGet"]) {
			roomGO["Cat1"].SetActive(false);
			roomGO["Cat2"].SetActive(true);
		}

		//鍵
		if (UserData.flags ["ItemKeyUse"]) {
			roomGO ["DoorClose"].SetActive (false);
			roomGO ["DoorOpen"].SetActive (true);
		}
	}

	void OnClickRope(){
		Layout_Game.StartEvent (new EventData[]{
			new EventData () {
				data = "ど～しよ、これじゃもうあがれないわ,,Airi,Odoroki",
				clickWaitFlag = true,
			},
		});
	}

	void ItemPachinkoGet(){

		// With any item other than 15, the first click opens story 4 and later clicks show the
		// cat's line. Once ItemPachinkoGet is set, nothing happens.
		if (UserData.selectedItem != 15) {
			//まだ説明が表示されていないときは説明を表示
			if (!UserData.flags ["ItemPachinkoGet"] && !UserData.flags ["ShowStory4"]) {
				Layout_Game.OpenStory (4);
				UserData.flags ["ShowStory4"] = true;
			} 
			//猫のセリフ表示
			else if (!UserData.flags ["ItemPachinkoGet"] && UserData.flags ["ShowStory4"]) {
				Layout_Game.StartEvent (new EventData[]{
					new EventData () {
						data = "長靴あったかにゃ？,,Cat,Nagagutsu1",
						clickWaitFlag = true,
					},
				});
			}
			return;
		}


		// This check runs only after item 15 is confirmed, so a full inventory blocks the exchange
		// itself.
		if (UserData.flags ["itemMax"]) {
			Layout_Game.IsItemMax ();
			return;
		}


		//説明がおまだ表示されていないときは説明欄を表示
		if (!UserData.flags ["ItemPachinkoGet"]) {
			Layout_Game.OpenStory (5);
			UserData.flags ["ShowStory5"] = true;
			Layout_Game.UseItem (15);
			UserData.flags ["ItemPachinkoGet"] = true;
		} else {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "ありがとにゃ～,,Cat,Nagagutsu2",
					clickWaitFlag = true,
				},
			});
		}
		ChangeImagesByFlag ();
	}


	void ItemKeyUse(){

		// Any item other than 34 leaves the door closed. With item 34, the flag set below swaps
		// DoorClose for DoorOpen.
		if (UserData.selectedItem != 34) {
			Layout_Game.StartEvent (new EventData[]{
				new EventData () {
					data = "開かないわ…鍵がかかってるみたい,,Airi,Kanashimi",
					clickWaitFlag = true,
				},
			});
			return;
		}
			
		Layout_Game.UseItem (34);
		Layout_Game.StartEvent (new EventData[]{
			new EventData () {
				data = "開いたわ！,door_open,Airi,Ikari",
				clickWaitFlag = true,
			},
		});
		UserData.flags ["ItemKeyUse"] = true;
		ChangeImagesByFlag ();
	}

	void EndingStart(){
		Layout_Game.OpenStory (16);
		UserData.flags ["ShowStory16"] = true;
	}

	void GameClear(){
		// The fade starts before story 17 opens, and both calls are made from the same click.
		EndingFadeAnimation.FromFade ();

		Layout_Game.OpenStory (17);
		UserData.flags ["ShowStory17"] = true;
	}
}
