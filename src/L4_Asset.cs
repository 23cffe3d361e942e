using System;
using UnityEngine;

/// <summary>
/// Prefabs come from Resources/Prefabs and sprites from Resources/Sprites.
/// </summary>
public static class L4_Asset
{
	public static UnityEngine.Object Load(string name, Type type) {
		return Resources.Load((type == typeof(GameObject) ? "Prefabs/" : "Sprites/") + name, type);
	}

	public static GameObject LoadPrefab(string name) {
		return Load(name, typeof(GameObject)) as GameObject;
	}

	/// <summary>
	/// A copy of the prefab in the scene.
	/// </summary>
	public static GameObject Instantiate(string name) {
		return UnityEngine.Object.Instantiate(LoadPrefab(name));
	}
}
