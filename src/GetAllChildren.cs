/*
 * Extension that collects every descendant of a GameObject depth-first, each parent before its
 * children, excluding the object itself. GetComponentInChildren<Transform> returns obj's own
 * Transform, and enumerating it yields the direct children.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GetAllChildren
{
	public static List<GameObject> GetAll(this GameObject obj) {
        var allChildren = new List<GameObject>();
        GetChildren(obj, ref allChildren);
        return allChildren;
    }
 
    public static void GetChildren(GameObject obj, ref List<GameObject> allChildren) {
        var children = obj.GetComponentInChildren<Transform>();
        if (children.childCount == 0) return;
 
        foreach (Transform child in children) {
            allChildren.Add(child.gameObject);
            GetChildren(child.gameObject, ref allChildren);
        }
    }
}
