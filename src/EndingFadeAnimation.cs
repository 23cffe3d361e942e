/*
 * Fades a full-screen sprite through static calls. Awake stores this object, its renderer and its
 * component in static fields and hides the object, so ToFade and FromFade need an instance to have
 * awoken. ToFade waits half a second, then raises alpha. FromFade waits three frames, lowers
 * alpha, hides the object and clears the isFadeOuting flag that ToFade's coroutine set.
 */
using UnityEngine;
using System.Collections;

public class EndingFadeAnimation : MonoBehaviour
{

	static GameObject GO = null;
	static SpriteRenderer SR;
	static EndingFadeAnimation endingFadeAnimation;
	static Coroutine fadeOutCoroutine, fadeInCoroutine;
    const float fadeFrameCount = 14f;
    public static bool isFadeOuting;

	void Awake () {
        GO = gameObject;
		SR = GetComponent<SpriteRenderer>();
        endingFadeAnimation = GetComponent<EndingFadeAnimation>();
        GO.SetActive(false);
	}
	
	public static void ToFade () {
		GO.SetActive (true);
		SR.color = new Color (1, 1, 1, 0);
        fadeOutCoroutine = endingFadeAnimation.StartCoroutine(endingFadeAnimation.FadeOutCoroutine());
	}

	IEnumerator FadeOutCoroutine () {
        isFadeOuting = true;
        yield return new WaitForSeconds(0.5f);
		// Alpha steps from 1/14 to 14/14, one step per frame, ending fully opaque.
		for (var i = 1f; i <= fadeFrameCount; i++) {
			SR.color = new Color (1, 1, 1, i / fadeFrameCount);
			yield return null;
		}
	}



	public static void FromFade () {
		SR.color = new Color (1, 1, 1, 1);
		GO.SetActive (true);
        fadeInCoroutine = endingFadeAnimation.StartCoroutine(endingFadeAnimation.FadeInCoroutine());
	}
    IEnumerator FadeInCoroutine () {

        yield return null;
        yield return null;
        yield return null;

        // fadeFrameCount is a float, so this division is float even though i is an int.
        for (var i = 1; i <= fadeFrameCount; i++) {
			SR.color = new Color (1, 1, 1, 1 - (i / fadeFrameCount));
			yield return null;
		}

        isFadeOuting = false;
        GO.SetActive (false);
	}
}
