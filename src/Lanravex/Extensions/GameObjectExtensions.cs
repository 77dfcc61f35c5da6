/*
 * Chainable GameObject helpers for showing or hiding by scale, setting the parent and name, and
 * removing, listing or naming children. Most return the same object so calls can be chained. The
 * Component versions forward here.
 */
using Lanravex.Data.Events;
using System.Collections.Generic;
using UnityEngine;
namespace Lanravex.Extensions {

public static class GameObjectExtensions {

	//______________________________________________________________________________
	public static GameObject ScaleToZero(this GameObject gameObject) {
		gameObject.transform.localScale = Vector3.zero;
		return gameObject;
	}

	//______________________________________________________________________________
	public static GameObject ScaleToOne(this GameObject gameObject) {
		gameObject.transform.localScale = Vector3.one;
		return gameObject;
	}

	//______________________________________________________________________________
	public static GameObject SetScaleVisibility(this GameObject gameObject, bool visible) {
		// Hides by scaling to zero instead of deactivating, so the object and its components keep
		// running.
		if (visible) {
			gameObject.ScaleToOne();
		} else {
			gameObject.ScaleToZero();
		}
		return gameObject;
	}

	//______________________________________________________________________________
	public static GameObject AssignParent(this GameObject gameObject, GameObject parent) {
		// Setting transform.parent keeps the object's world position, so its local values change
		// to match.
		gameObject.transform.parent = parent.transform;
		return gameObject;
	}
		
	//______________________________________________________________________________
	public static GameObject SetName(this GameObject gameObject, string name) {
		gameObject.name = name;
		return gameObject;
	}
		
	//______________________________________________________________________________
	public static void ClearChildren(this GameObject gameObject, DestroyStrategy destroyStrategy = DestroyStrategy.SAFE) {
		// Children are collected first because DestroyImmediate removes them from the transform at
		// once, which would disturb enumeration of the live child list.
		List<GameObject> children = new List<GameObject>();
		foreach (Transform child in gameObject.transform) {
			children.Add(child.gameObject);
		}
		switch (destroyStrategy) {
			case DestroyStrategy.IMMEDIATE:
				children.ForEach(Object.DestroyImmediate);
				break;
			// SAFE, and any other value, uses Destroy, which removes the children at the end of
			// the frame, so they still appear until then.
			default: 
				children.ForEach(Object.Destroy);
				break;
		}
	}
		
	//______________________________________________________________________________
	public static List<GameObject> ListChildren(this GameObject gameObject) {
		List<GameObject> children = new List<GameObject>();
		foreach (Transform child in gameObject.transform) {
			children.Add(child.gameObject);
		}
		return children;
	}
		
	//______________________________________________________________________________
	public static string NameAndHierarchy(this GameObject gameObject) {
		return gameObject.transform.NameAndHierarchy();
	}
		
	//______________________________________________________________________________
	public static string Hierarchy(this GameObject gameObject) {
		return gameObject.transform.Hierarchy(string.Empty);
	}
}

}
