using System.Collections;
using UnityEngine;

/// <summary>
/// A layout, popup or room: OnActiveLayout runs as a coroutine when it starts.
/// </summary>
public class L4_LayoutController : L4_MonoBehaviour
{
	public static string activeLayoutName;

	void Start() {
		StartCoroutine(OnActiveLayout());
	}

	/// <summary>
	/// A layout that sets nothing up only brings the screen back from the black-out.
	/// </summary>
	public virtual IEnumerator OnActiveLayout() {
		if (L4_BlackOutController.isBlackOuting) {
			L4_BlackOutController.FromBlack();
		}
		yield return null;
	}

	/// <summary>
	/// The first descendant of that name, inactive ones included.
	/// </summary>
	public GameObject Find(string name) {
		return gameObject.GetAll().Find(child => child.name == name);
	}

	/// <summary>
	/// Blacks out, then replaces everything under the layout root with the named layout prefab.
	/// </summary>
	public static void ChangeLayout(string name) {
		activeLayoutName = name;
		L4_BlackOutController.ToBlack(() => {
			foreach (Transform child in L4_LayoutRoot.TF) {
				Destroy(child.gameObject);
			}
			L4_Asset.Instantiate(name).transform.parent = L4_LayoutRoot.TF;
		});
	}
}
