/*
 * Lets the GameObject scale, parenting and child-clearing helpers be called on any component. Each
 * forwards to the extension of the same name on component.gameObject, and most return the
 * component so calls can be chained.
 */
using Lanravex.Data.Events;
using UnityEngine;
namespace Lanravex.Extensions {
public static class ComponentExtensions {

	//_______________________________________________________________________
	public static Component ScaleToZero(this Component component) {
		component.gameObject.ScaleToZero();
		// The return type is Component, so chained calls lose the caller's concrete type.
		return component;
	}

	//_______________________________________________________________________
	public static Component ScaleToOne(this Component component) {
		component.gameObject.ScaleToOne();
		return component;
	}

	//_______________________________________________________________________
	public static Component SetScaleVisibility(this Component component, bool visible) {
		component.gameObject.SetScaleVisibility(visible);
		return component;
	}

	//_______________________________________________________________________
	public static Component AssignParent(this Component component, GameObject parent) {
		component.gameObject.AssignParent(parent);
		return component;
	}

	//_______________________________________________________________________
	public static void ClearChildren(this Component component, 
	                                 DestroyStrategy destroyStrategy = DestroyStrategy.SAFE) {
		component.gameObject.ClearChildren(destroyStrategy);
	}
}

}
