using UnityEngine;

public static class Escape_Debug
{
	public static void LogError(string message) {
		Debug.LogError(message);
	}
}
