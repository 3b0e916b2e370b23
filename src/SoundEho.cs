/*
 * Second audio channel: it stops any current clip, then plays the new one unless Sound is 0.
 */
using UnityEngine;

public class SoundEho : MonoBehaviour {

		public void Play(AudioClip NewClip)
		{
				if (audio.isPlaying)
						audio.Stop();

			//if sound is disabled
				if (PlayerPrefs.GetInt ("Sound") == 0)
						return;

				audio.clip = NewClip;
				audio.Play();
				
		}
}
