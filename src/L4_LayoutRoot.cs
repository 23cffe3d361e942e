using UnityEngine;

/// <summary>
/// The parent of layouts and popups.
/// </summary>
public static class L4_LayoutRoot
{
	public static Transform TF;
}
