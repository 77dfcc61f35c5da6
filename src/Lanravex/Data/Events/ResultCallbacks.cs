/*
 * Pairs the success and failure callbacks of an operation.
 */
namespace Lanravex.Data.Events {
public class ResultCallbacks {
	
	public readonly Callback success;
	public readonly Callback fail;
	
	private ResultCallbacks(Callback success, Callback fail) {
		this.success = success;
		this.fail = fail;
	}
		
	//_________________________________________________________________________
	public static ResultCallbacks Of(Callback success, Callback fail) {
		return new ResultCallbacks(success, fail);
	}
		
	//_________________________________________________________________________	
	public static ResultCallbacks SuccessOnly(Callback success) {
		// Filling the unused side with a no-op means callers can invoke either field without
		// checking for null.
		return new ResultCallbacks(success, Callbacks.None);
	}
		
	//_________________________________________________________________________
	public static ResultCallbacks FailOnly(Callback fail) {
		return new ResultCallbacks(Callbacks.None, fail);
	}
		
	//_________________________________________________________________________
	public static ResultCallbacks None() {
		// Both sides are no-ops, for callers that don't need a result.
		return new ResultCallbacks(Callbacks.None, Callbacks.None);
	}
}

}
