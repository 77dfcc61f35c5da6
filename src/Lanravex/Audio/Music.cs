/*
 * Mutes or unmutes every AudioSource on this object together as one music switch, reading the
 * saved choice from PlayerPrefs in Awake and saving it again on each toggle.
 */
using Lanravex.Constants;
using UnityEngine;
namespace Lanravex.Audio {
	
[RequireComponent(typeof(AudioSource))]
public class Music : Lanravex.UI.State.Enableable {
	
	private AudioSource[] audioSources;
	
	public Music() {
	}
		
	private void Awake() {
		this.audioSources = this.GetComponents<AudioSource>();
		foreach (AudioSource audioSource in this.audioSources) {
			// A missing key reads as 1, so music starts unmuted until the player turns it off.
			audioSource.mute = PlayerPrefs.GetInt(PrefConstants.KEY_AUDIO_MUSIC_ENABLED, 1) == 0;
		}
	}
	
	public override bool IsEnabled() {
		// The first source stands for all of them, since Awake and ToggleEnabled always give every
		// source the same mute value.
		return !this.audioSources[0].mute;
	}
	
	public override void ToggleEnabled() {
		bool mute = !this.audioSources[0].mute;
		foreach (AudioSource audioSource in this.audioSources) {
			audioSource.mute = mute;
		}
		PlayerPrefs.SetInt(PrefConstants.KEY_AUDIO_MUSIC_ENABLED, mute ? 0 : 1);
	}
}

}
