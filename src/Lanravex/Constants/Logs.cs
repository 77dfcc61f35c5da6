/*
 * Debug logging split by topic, each tagged with a prefix and turned on by its own scripting
 * define symbol.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;
namespace Lanravex.Constants {
	
/// <summary>
/// Because of the Conditional attribute, every call site, including the building of its message
/// string, is left out of builds that do not define the named symbol.
/// </summary>
public static class Logs {
	
	[Conditional("LANRAVEX_LOG_ADS")]
	public static void Ads(string message) {
		Debug.Log("Ads - " + message);
	}
	
	[Conditional("LANRAVEX_LOG_ANALYTICS")]
	public static void Analytics(string message) {
		Debug.Log("Analytics - " + message);
	}
		
	[Conditional("LANRAVEX_LOG_EXTERNAL")]
	public static void External(string message) {
		Debug.Log("External - " + message);
	}
	
	[Conditional("LANRAVEX_LOG_PROGRESS")]
	public static void Progress(string message) {
		Debug.Log("Progress - " + message);
	}
	
	/// <summary>
	/// Uses the same symbol as Progress, so both are enabled or disabled together.
	/// </summary>
	[Conditional("LANRAVEX_LOG_PROGRESS")]
	public static void ProgressException(Exception exception) {
		Debug.LogException(exception);
	}
	
	[Conditional("LANRAVEX_LOG_INPUT")]
	public static void Input(string message) {
		Debug.Log("Input - " + message);
	}
		
	[Conditional("LANRAVEX_LOG_LOCALIZATION")]
	public static void Localization(string message) {
		Debug.Log("Localization - " + message);
	}
		
	[Conditional("LANRAVEX_LOG_PURCHASES")]
	public static void Purchases(string message) {
		Debug.Log("Purchases - " + message);
	}
		
	/// <summary>
	/// Warning and error variants share the Purchases symbol, so all three purchase logs are
	/// switched by one define.
	/// </summary>
	[Conditional("LANRAVEX_LOG_PURCHASES")]
	public static void PurchasesWarning(string message) {
		Debug.LogWarning("Purchases - " + message);
	}
		
	[Conditional("LANRAVEX_LOG_PURCHASES")]
	public static void PurchasesError(string message) {
		Debug.LogError("Purchases - " + message);
	}
}

}
