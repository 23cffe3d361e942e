using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named tweens run as coroutines: after the delay, onStart, then onUpdate(value, rate) every frame
/// until rate 1, then onComplete.
/// </summary>
public class L4_MonoBehaviour : MonoBehaviour
{
	Dictionary<string, Coroutine> animations = new Dictionary<string, Coroutine>();

	/// <summary>
	/// A new animation of the same name replaces the running one.
	/// </summary>
	public void SetAnimation(string name, float delay, float duration, float from, float to, Func<float, float> easing, Action onStart, Action<float, float> onUpdate, Action onComplete = null) {
		StopAnimation(name);
		animations[name] = StartCoroutine(Animation(name, delay, duration, from, to, easing, onStart, onUpdate, onComplete));
	}

	IEnumerator Animation(string name, float delay, float duration, float from, float to, Func<float, float> easing, Action onStart, Action<float, float> onUpdate, Action onComplete) {
		yield return new WaitForSeconds(delay);
		if (onStart != null) {
			onStart();
		}
		for (float time = Time.deltaTime; ; time += Time.deltaTime) {
			float rate = duration <= 0 ? 1 : Math.Min(1, time / duration);
			if (onUpdate != null) {
				onUpdate(from + (to - from) * easing(rate), rate);
			}
			if (rate >= 1) {
				break;
			}
			yield return null;
		}
		// Forgotten before onComplete, so onComplete may start an animation of the same name.
		animations.Remove(name);
		if (onComplete != null) {
			onComplete();
		}
	}

	public void StopAnimation(string name) {
		if (animations.ContainsKey(name)) {
			StopCoroutine(animations[name]);
			animations.Remove(name);
		}
	}

	public void StopAllAnimation() {
		foreach (var animation in animations.Values) {
			StopCoroutine(animation);
		}
		animations.Clear();
	}
}
