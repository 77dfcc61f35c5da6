/*
 * Plays one-shot sound effects unless muted. The AudioSource's mute flag holds the setting, which
 * is saved in PlayerPrefs as 1 for on and 0 for off.
 */
using Lanravex.Constants;
using UnityEngine;
namespace Lanravex.Audio {
	
[RequireComponent(typeof(AudioSource))]
public class Fx : Lanravex.UI.State.Enableable {
	
	private void Awake() {
		// A missing key reads as 1, so sounds start unmuted on first launch.
		this.GetComponent<AudioSource>().mute = PlayerPrefs.GetInt(PrefConstants.KEY_AUDIO_FX_ENABLED, 1) == 0;
	}
	
	public override bool IsEnabled() {
		return !this.GetComponent<AudioSource>().mute;
	}
	
	public override void ToggleEnabled() {
		// The current state becomes the new mute value, so a sound that is on becomes muted.
		bool mute = this.IsEnabled();
		this.GetComponent<AudioSource>().mute = mute;
		PlayerPrefs.SetInt(PrefConstants.KEY_AUDIO_FX_ENABLED, mute ? 0 : 1);
	}
	
	public void Play(AudioClip clip) {
		if (this.IsEnabled()) {
			this.GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}
}

}
