using UnityEngine;

public class SoundStarter : MonoBehaviour {

		void Start()
		{
			//if sound option is enabled
				if (PlayerPrefs.GetInt ("Sound") == 1) {
						// Plays only when the saved setting is exactly 1; a missing key reads as 0
						// and stays silent.
						audio.Play ();
				}
		}
}
