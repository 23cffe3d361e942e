/*
 * Gives a sprite button a scale tween on press and on release, chosen by actionType. Awake reads
 * actionType once, so it must be set before the object wakes. Each setup records the starting
 * scale and registers press and release handlers with L4_ClickEvent. Every handler stops running
 * tweens first, and each tween callback writes the animated value into localScale. Values other
 * than 0, 1 and 2 register nothing.
 */
using UnityEngine;

public class ButtonAction : L4_MonoBehaviour
{
	private Transform TF;
	private float baseScale;
	private float baseScaleX;
	private float baseScaleY;
	public int actionType;
	
	void Awake() {
		if (actionType == 0) {
			ActionType();
		}
		else if (actionType == 1) {
			ActionType1();
		}
		
		if (actionType == 2) {
			ActionType2();		
		}
	}

	//普通のボタン
	void ActionType () {
		TF = this.transform;
		// x is the base, and y keeps its starting ratio to x.
		baseScale = TF.localScale.x;
		baseScaleY = TF.localScale.y;
		
		// Press shrinks x from base to base/1.1 over 0.1s, e.g. 1.1 to 1.0. The y value, r *
		// baseScaleY / baseScale, keeps the starting aspect ratio.
		L4_ClickEvent.SetOnPressEvent (this.gameObject, () => {
			StopAllAnimation();
			SetAnimation("OnPress", 0f, 0.1f, baseScale, baseScale / 1.1f, L4_Easing.Linear, null, (r, g) => {
				TF.localScale = new Vector3(r, r * baseScaleY / baseScale, 1);
			});
		});

		L4_ClickEvent.SetOnReleaseEvent (this.gameObject, () => {
			StopAllAnimation();
			// Release starts from the current x rather than the press target, so letting go
			// mid-press returns smoothly to base in 0.05s.
			SetAnimation("OnPress", 0f, 0.05f, TF.localScale.x, baseScale, L4_Easing.Linear, null, (r, g) => {
				TF.localScale = new Vector3(r, r * baseScaleY / baseScale, 1);
			});
		});
	}
	
	//格子状の配置のボタン
	void ActionType1 () {
		TF = this.transform;
		baseScaleX = TF.localScale.x;
		baseScaleY = TF.localScale.y;
		
		L4_ClickEvent.SetOnPressEvent (this.gameObject, () => {
			StopAllAnimation();
			// Press squashes x to 90% and stretches y to 115% over 0.2s. The y callback reads the
			// current x, so the two tweens combine.
			SetAnimation("OnPressX", 0f, 0.2f, baseScaleX, baseScaleX * 0.9f, L4_Easing.QuinticJump, null, (r, g) => {
				TF.localScale = new Vector3(r, baseScaleY, 1);
			});
			SetAnimation("OnPressY", 0f, 0.2f, baseScaleY, baseScaleY * 1.15f, L4_Easing.QuinticJump, null, (r, g) => {
				TF.localScale = new Vector3(TF.localScale.x, r, 1);
			});
		});

		L4_ClickEvent.SetOnReleaseEvent (this.gameObject, () => {
			StopAllAnimation();
			SetAnimation("OnPress", 0f, 0.1f, baseScaleX, baseScaleX / 1.05f, L4_Easing.Linear, null, (r, g) => {
				TF.localScale = new Vector3(r, r * baseScaleY / baseScaleX, 1);
			});
			SetAnimation("OnPress", 0f, 0.05f, TF.localScale.x, baseScaleX, L4_Easing.Linear, null, (r, g) => {
				TF.localScale = new Vector3(r, r * baseScaleY / baseScaleX, 1);
			});
		});
	}

	//小さなボタン
	void ActionType2 () {
		TF = this.transform;
		baseScale = TF.localScale.x;
		baseScaleY = TF.localScale.y;
		
		L4_ClickEvent.SetOnPressEvent (this.gameObject, () => {
			StopAllAnimation();
			// Dividing by 0.9 makes small buttons grow on press instead of shrinking, e.g. 0.9
			// becomes 1.0.
			SetAnimation("OnPress", 0f, 0.1f, baseScale, baseScale / 0.9f, L4_Easing.Linear, null, (r, g) => {
				TF.localScale = new Vector3(r, r * baseScaleY / baseScale, 1);
			});
		});

		L4_ClickEvent.SetOnReleaseEvent (this.gameObject, () => {
			StopAllAnimation();
			SetAnimation("OnPress", 0f, 0.05f, TF.localScale.x, baseScale, L4_Easing.Linear, null, (r, g) => {
				TF.localScale = new Vector3(r, r * baseScaleY / baseScale, 1);
			});
		});
	}
}
