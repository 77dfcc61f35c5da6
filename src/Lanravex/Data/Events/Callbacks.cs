/*
 * A do-nothing callback, and a wrapper that runs a callback at most once.
 */
namespace Lanravex.Data.Events {
public static class Callbacks {
	
	/// <summary>
	/// A no-op callback used where a Callback is required but nothing should happen.
	/// </summary>
	public static void None() { }
}
	
public class CallbackOnce {
	
	private readonly Callback callback;
	private bool called;
	
	private CallbackOnce(Callback callback) {
		this.callback = callback;
		this.called = false;
	}
		
	public static CallbackOnce of(Callback callback) {
		return new CallbackOnce(callback);
	}
		
	public void Invoke() {
		if (!this.called) {
			// The flag is set before the call, so a nested Invoke from inside the callback, or a
			// retry after it throws, does nothing.
			this.called = true;
			this.callback();
		}
	}
}

}
