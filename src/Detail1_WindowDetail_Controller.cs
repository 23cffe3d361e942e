/*
 * Shows the far-view window close-up. Activation flags a detail view, rebuilds the object lookup
 * and wires the close button back to the current room's normal view. It also wires a click on
 * DetailBase that only plays a fixed line. ChangeImagesByFlag has no flag-driven images to set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail1_WindowDetail_Controller : L4_LayoutController
{
	static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    public override IEnumerator OnActiveLayout()
    {
		UserData.IsDetail = true;

		Layout_Game.roomGO = new Dictionary<string, GameObject> ();
		Layout_Game.GetAllGameObject(this.gameObject);
		roomGO = Layout_Game.roomGO;

		//矢印設定
		Layout_Game.SetArrow("B");

		//場所のボタンクリックイベント登録
		L4_ClickEvent.SetOnClickEvent(roomGO["Batsu"], () => {
			Layout_Game.ChangeRoom(UserData.nowRoom,"normal");
		},false);

		L4_ClickEvent.SetOnClickEvent(roomGO["DetailBase"], () => {
			OnClickCastle();
		},false);
		
		ChangeImagesByFlag ();
		yield return null;
    }

	void ChangeImagesByFlag(){

	}

	void OnClickCastle(){
		

		Layout_Game.StartEvent (new EventData[]{
			new EventData () {
				data = "遠くまで見える～,,Airi,Normal",
				clickWaitFlag = true,
			},
		});
	}

}
