using System;
using UnityEngine;

/// <summary>
/// A full-screen black overlay that covers layout and room changes.
/// </summary>
public class L4_BlackOutController : L4_MonoBehaviour
{
	public static bool isBlackOuting;
	static L4_BlackOutController instance;
	SpriteRenderer SR;

	/// <summary>
	/// The overlay starts black.
	/// </summary>
	void Awake() {
		instance = this;
		isBlackOuting = true;
		SR = GetComponent<SpriteRenderer>();
	}

	public static void ToBlack(Action onBlack) {
		isBlackOuting = true;
		instance.gameObject.SetActive(true);
		instance.Fade(1, onBlack);
	}

	public static void FromBlack() {
		instance.Fade(0, () => {
			isBlackOuting = false;
			instance.gameObject.SetActive(false);
		});
	}

	void Fade(float to, Action onComplete) {
		SetAnimation("Fade", 0, 0.2f, SR.color.a, to, L4_Easing.Linear, null, (alpha, rate) => {
			SR.color = new Color(0, 0, 0, alpha);
		}, onComplete);
	}
}
