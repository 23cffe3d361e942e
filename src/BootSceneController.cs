/*
 * Keeps the boot object alive across scene loads and polls each frame until
 * Initializer.isInitialized is true. It then loads MainScene, switches to the title layout and
 * destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// ブート場面の進行を管理するコンポーネント
public class BootSceneController : MonoBehaviour
{
	void Start ()
    {
        DontDestroyOnLoad(gameObject);
		StartCoroutine (WaitInitialize ());
    }
	 
	// イニシャライザの終了を待ってから、メイン場面に進む
	IEnumerator WaitInitialize(){
		while (!Initializer.isInitialized) {
			yield return null;
		}
		SceneManager.LoadScene ("MainScene");
		L4_LayoutController.ChangeLayout ("Layout_Title");
		Destroy(gameObject);
	}
}
