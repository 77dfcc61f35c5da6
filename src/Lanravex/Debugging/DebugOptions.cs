/*
 * Inspector settings for a debug language, found through a tagged GameObject in the scene.
 */
using Lanravex.Constants;
using Lanravex.Utilities.Core;
using UnityEngine;
namespace Lanravex.Debugging {

public class DebugOptions : MonoBehaviour {
	
	public bool overrideSystemLanguage;
	public LanguageEnum languageEnum;
	
	//_________________________________________________________________________
	public DebugOptions() {
	}
	
	//_________________________________________________________________________
	public static DebugOptions Get() {
		// FindGameObjectWithTag returns null when no object has the tag, which makes the
		// GetComponent call throw.
		return GameObject.FindGameObjectWithTag(LanravexTags.DEBUG_OPTIONS).GetComponent<DebugOptions>();
	}
	
	//_________________________________________________________________________
	public bool ShouldOverrideSystemLanguage() {
		// Returns false whatever overrideSystemLanguage holds, so callers that check this never
		// use the debug language.
		return false;
	}
	
	//_________________________________________________________________________
	public Language GetLanguage() {
		return Utilities.Core.Language.ForEnum(this.languageEnum);
	}
}

}
