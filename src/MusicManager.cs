/*
 * Plays background music through three states: 0 waits out the timer, 1 starts a random clip, and
 * 2 waits for playback to end and returns to 0.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

	public float timer = 0.75f;
	public AudioClip[] music;
	public AudioClip effect;
	public float[] MusicVolume;
	private float timerValue;

	private int state;
	private int index;
	private int oldIndex;

	void Start () {
		timerValue = timer;
		state = 0;
		// -1 matches no index, so the first pick is never shifted.
		oldIndex = -1;
		if(PlayerPrefs.GetInt("Music") == 0){
			return;
		}
		if(PlayerPrefs.GetInt("EffectMusic") == 1 ){
			audio.clip = effect;
			audio.volume = 0.4f;
			audio.Play();
			PlayerPrefs.SetInt("EffectMusic",0);
			PlayerPrefs.Save();
			// State 2 lets the effect clip finish before the wait and random music begin.
			state = 2;
		}
	}

	void Update () {
		if(PlayerPrefs.GetInt("Music") == 0){
			if(audio.isPlaying){
				audio.Stop();
				timerValue = timer;
				state = 0;
			}
			return;
		}
		switch(state){
		case 0:
			if(timerValue > 0){
				timerValue -= Time.deltaTime;
			} else {
				timerValue = 0;
				state = 1;
			}
			break;
		case 1:
			index = Random.Range(0,music.Length);
			// Steps to a neighbour so a clip never repeats back to back; a repeat of 0 becomes 1,
			// and a repeat of 3 becomes 2.
			if(oldIndex == index){
				if(index > 0){
					index -= 1;
				} else {
					index += 1;
				}
			}
			oldIndex = index;
			audio.clip = music[index];
			audio.volume = MusicVolume[index];
			audio.Play();
			state = 2;
			break;
		case 2:
			if(!audio.isPlaying){
				timerValue = timer;
				state = 0;
			}
			break;

		}
	}
}
