/*
 * Components that react to screen shape: one moves a UI element between two heights by aspect
 * ratio, one stretches a background to the screen's aspect, and one removes its object on
 * platforms that are not listed. The first two create a ViewportTracker in Awake, apply their
 * layout once, then reapply it in Update only when the tracker reports a size change.
 */
using Lanravex.Extensions;
using System.Linq;
using UnityEngine;
namespace Lanravex.Device {
	
[RequireComponent(typeof(RectTransform))]
public class AspectDependentY : MonoBehaviour {

	public float aspectThreshold;
	public float tallerValue;
	public float widerValue;
	
	private RectTransform rectTransform;
	private ViewportTracker viewportTracker;
	
	//_________________________________________________________________		
	public AspectDependentY() {
	}
	
	//_________________________________________________________________	
	void Awake() {
		this.rectTransform = this.GetComponent<RectTransform>();
		this.viewportTracker = new ViewportTracker();
		// Applied once at start because the tracker only reports later changes.
		this.Reposition();
	}
		
	//_________________________________________________________________
	void Update() {
		if (this.viewportTracker.HasChanged()) {
			this.Reposition();
		}
	}
		
	//_________________________________________________________________	
	private void Reposition() {
		float aspectRatio = ViewportTracker.GetAspectRatio();
		// The ratio is width over height, so at or below the threshold the screen is narrower and
		// tallerValue is used; portrait 1080 by 1920 gives 0.5625.
		this.rectTransform.anchoredPosition = this.rectTransform.anchoredPosition.WithY(
			aspectRatio <= this.aspectThreshold ? this.tallerValue : this.widerValue
		);
	}
}
	
public class BackgroundScaler : MonoBehaviour {

	public float backgroundHeight;
	
	private ViewportTracker viewportTracker;
		
	//_________________________________________________________________		
	public BackgroundScaler() {
	}
	
	//_________________________________________________________________		
	void Awake() {
		this.viewportTracker = new ViewportTracker();
		this.ScaleBackground();
	}

	//_________________________________________________________________	
	void Update() {
		if (this.viewportTracker.HasChanged()) {
			this.ScaleBackground();
		}
	}
	
	//_________________________________________________________________		
	private void ScaleBackground() {
		float aspectRatio = ViewportTracker.GetAspectRatio();
		// The width follows the screen's aspect at a fixed height; a height of 10 at 16:9 gives
		// about 17.78 by 10.
		base.transform.localScale = new Vector3(
			aspectRatio * this.backgroundHeight, this.backgroundHeight, 1
		);
	}
}
	
public class PlatformSpecific: MonoBehaviour {

	public RuntimePlatform[] platforms;
		
	//_________________________________________________________________		
	public PlatformSpecific() {
	}
		
	//_________________________________________________________________
	void Awake() {
		if (!this.platforms.Contains(Application.platform)) {
			// Runs in Awake, so on other platforms the object is removed before its Start or
			// Update runs.
			Destroy(this.gameObject);
		}
	}
}
	
public class ViewportTracker {
	
	/// <summary>
	/// The last screen size seen, compared with the current one on each check.
	/// </summary>
	private int width;
	private int height;

	//_________________________________________________________________
	public ViewportTracker() {
		this.width = Screen.width;
		this.height = Screen.height;
	}
	
	//_________________________________________________________________
	public bool HasChanged() {
		int currentWidth = Screen.width;
		int currentHeight = Screen.height;
		if (currentWidth != this.width || currentHeight != this.height) {
			// Storing the new size means each change reports true once, and later calls return
			// false until the size changes again.
			this.width = currentWidth;
			this.height = currentHeight;
			return true;
		}
		return false;
	}
		
	//_________________________________________________________________
	public static float GetAspectRatio() {
		// Reads the screen directly rather than the stored size, so it can be called without a
		// tracker.
		return (float) Screen.width  / (float) Screen.height;
	}
}

}
