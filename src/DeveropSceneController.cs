/*
 * Development-time initializer. After one frame it checks the active layout and sets the static
 * isInitialized flag. Unless the layout is listed in nonInitializeTargetLayout, it waits one more
 * frame and destroys its own object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

//開発中にシーン進行を行うためのマネージャクラス。
//完全な実装後は、開発環境のトップシーンのみにアタッチされ、
//import/exportされるトップシーンからは、DeveropSceneControllerを排除する必要がある。
public class DeveropSceneController : MonoBehaviour {

	//初期化が完了したかのフラグ
	public static bool isInitialized = false;

	//初期化をスキップするレイアウト一覧
	string[] nonInitializeTargetLayout = {"Layout_Title"};

	void Start () {
		//コルーチンを開始
		StartCoroutine(InitializedCoroutine());
	}
	IEnumerator InitializedCoroutine() {
		Debug.Log("--DeveropSceneControllerによる初期化開始--");

		yield return null;
		//初期化を行わないレイアウトである場合は、初期化をスキップする
		//対象判定は、DeveropSceneController.nonInitializeTargetLayout配列に対して行われる
		if (Array.IndexOf(nonInitializeTargetLayout, L4_LayoutController.activeLayoutName) != -1) {
			Debug.LogWarning("現在のレイアウトはDeveropSceneController.nonInitializeTargetLayoutに設定されているため、DeveropSceneControllerによる初期化はスキップされます");
			// Skipped layouts still get the flag set, but this object is kept rather than
			// destroyed.
			isInitialized = true;
			yield break;
		}

		isInitialized = true;
		Debug.Log("--DeveropSceneControllerによる初期化終了--");

		yield return null;
		
		//モジュールとして分散する必要がある処理はここまで
		Destroy(this.gameObject);
	}
}
