/*
 * Runs one of three setup methods chosen by actionType in Awake. Values other than 0, 1 and 2 run
 * none.
 */
using UnityEngine;

public class ButtonPush : L4_MonoBehaviour
{
	public int actionType;
	SpriteManager roomSpriteManager;
	
	void Awake () {
		if (actionType == 0) {
			ActionType();
		}
		else if (actionType == 1) {
			ActionType_DoorPanel();
		}
		else if (actionType == 2) {
			ActionType_WallButton();
		}
	}
	void ActionType () {

	}

	void ActionType_DoorPanel () {

	}
	void ActionType_WallButton () {

	}	
}
