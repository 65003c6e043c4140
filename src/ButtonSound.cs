/*
 * Plays its clip at the main camera's position, using SoundController's volume.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour {

	public AudioClip clip;

	public void playSound() {
		if(clip != null) {
			AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, SoundController.GetVolume());
		}
	}
}
