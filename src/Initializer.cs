using UnityEngine;

/// <summary>
/// Readies the game in the boot scene: the save, the layout root, the black-out overlay and the
/// exception screen, all kept across scene loads.
/// </summary>
public class Initializer : MonoBehaviour
{
	public static bool isInitialized = false;

	void Awake() {
		DontDestroyOnLoad(gameObject);
		UserData.Load();

		GameObject root = new GameObject("L4_LayoutRoot");
		DontDestroyOnLoad(root);
		L4_LayoutRoot.TF = root.transform;

		GameObject blackOut = new GameObject("BlackOut");
		DontDestroyOnLoad(blackOut);
		blackOut.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
		blackOut.AddComponent<L4_BlackOutController>();

		Application.logMessageReceived += OnLogMessage;
		isInitialized = true;
	}

	/// <summary>
	/// An uncaught exception opens the exception screen once.
	/// </summary>
	static void OnLogMessage(string logString, string stackTrace, LogType type) {
		if (type != LogType.Exception || L4_LayoutController.activeLayoutName == "Layout_Exception") {
			return;
		}
		ExceptionSceneController.logString = logString;
		ExceptionSceneController.stackTrace = stackTrace;
		L4_LayoutController.ChangeLayout("Layout_Exception");
	}

	/// <summary>
	/// Saves on pause; on resume, marks the pause for Layout_Game and counts it.
	/// </summary>
	void OnApplicationPause(bool pause) {
		if (pause) {
			UserData.Save();
			return;
		}
		UserData.flags["pause"] = true;
		UserData.setting["pauseCount"]++;
	}

	void OnApplicationQuit() {
		UserData.Save();
	}
}
