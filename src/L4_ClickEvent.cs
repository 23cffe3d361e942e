using System;
using UnityEngine;

/// <summary>
/// One handler each for click, press and release on the tapped object; setting one again replaces it.
/// </summary>
public class L4_ClickEvent : MonoBehaviour
{
	Action onClick, onPress, onRelease;
	bool clickSE, pressSE;
	int seNumber;

	static L4_ClickEvent Get(GameObject target) {
		L4_ClickEvent clickEvent = target.GetComponent<L4_ClickEvent>();
		return clickEvent != null ? clickEvent : target.AddComponent<L4_ClickEvent>();
	}

	public static void SetOnClickEvent(GameObject target, Action action, bool isSE = true, int seNumber = 0) {
		L4_ClickEvent clickEvent = Get(target);
		clickEvent.onClick = action;
		clickEvent.clickSE = isSE;
		clickEvent.seNumber = seNumber;
	}

	public static void SetOnClickEvent(Transform target, Action action, bool isSE = true, int seNumber = 0) {
		SetOnClickEvent(target.gameObject, action, isSE, seNumber);
	}

	public static void SetOnPressEvent(GameObject target, Action action, bool isSE = false) {
		L4_ClickEvent clickEvent = Get(target);
		clickEvent.onPress = action;
		clickEvent.pressSE = isSE;
	}

	public static void SetOnPressEvent(Transform target, Action action, bool isSE = false) {
		SetOnPressEvent(target.gameObject, action, isSE);
	}

	public static void SetOnReleaseEvent(GameObject target, Action action) {
		Get(target).onRelease = action;
	}

	void OnMouseDown() {
		Run(onPress, pressSE);
	}

	void OnMouseUp() {
		Run(onRelease, false);
	}

	void OnMouseUpAsButton() {
		Run(onClick, clickSE);
	}

	void Run(Action action, bool isSE) {
		if (action == null) {
			return;
		}
		if (isSE) {
			L4_Sound.PlaySE("Click" + seNumber);
		}
		action();
	}
}
