/*
 * On enable, joins logString and stackTrace, splits the result at commas and wraps each piece at
 * 60 characters into the child TextMesh named Text. For example, a 130-character piece becomes
 * lines of 60, 60 and 10.
 */
using UnityEngine;

public class ExceptionSceneController : MonoBehaviour {
    
    //呼び出し元で入力するスローされた例外候補の情報
    public static string logString = string.Empty;
	public static string stackTrace = string.Empty;
	
	// レイアウト開始時処理
	void OnEnable() {
		string[] stackTraceLines = (logString + "\n" + stackTrace).Split(',');
		string resultStackTrace = string.Empty;
		foreach (var oneLog in stackTraceLines ) {
			string nowStr = oneLog;
			while (nowStr.Length > 60) {
				resultStackTrace += nowStr.Substring(0, 60) + "\n";
				nowStr = nowStr.Substring(60);
			}
			resultStackTrace += nowStr + "\n";
		}
		transform.Find("Text").GetComponent<TextMesh>().text = resultStackTrace;
	}
}
