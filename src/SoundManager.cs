using UnityEngine;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Overflow source: used when this object's own source is busy, so two effects can overlap.
	/// </summary>
	public SoundEho s;
		public AudioClip fight;
		public AudioClip pump;
		public AudioClip bonus;
		public AudioClip cry;

		public void PlayFight()
		{
			//if sound is disabled
				if (PlayerPrefs.GetInt ("Sound") == 0)
						return;

		//if audio play for another object
				if (audio.isPlaying) {
						s.Play (fight);
						return;
				}
				audio.clip = fight;
				audio.Play();
				
		}

		public void PlayPump()
		{
			//if sound is disabled
				if (PlayerPrefs.GetInt ("Sound") == 0)
						return;

		//if audio play for another object
				if (audio.isPlaying) {
						s.Play (pump);
						return;
				}
				audio.clip = pump;
				audio.Play();
				
		}

		public void PlayBonus()
		{
			//if sound is disabled
				if (PlayerPrefs.GetInt ("Sound") == 0)
						return;

			//if audio play for another object
				if (audio.isPlaying) {
						s.Play (bonus);
						return;
				}
				audio.clip = bonus;
				audio.Play();
				
		}

		public void PlayCry()
		{
			//if sound is disabled
				if (PlayerPrefs.GetInt ("Sound") == 0)
						return;

			//if audio play for another object
				if (audio.isPlaying) {
						s.Play(cry);
						return;
				}
				audio.clip = cry;
				audio.Play();
				
		}
}
