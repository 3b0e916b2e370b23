/*
 * On click, stores the checkbox state as 1 or 0 under Music or Sound, as SoundConfig selects;
 * MusicManager checks Music every frame.
 */
using UnityEngine;

public class SoundMenu : MonoBehaviour {

	public enum SoundType{
		Music,
		Sound
	}

	public SoundType SoundConfig;
	public UICheckbox ch;

	void OnClick(){
		switch(SoundConfig){
			case SoundType.Music:
				if(ch.isChecked){
					PlayerPrefs.SetInt("Music",1);
				} else {
					PlayerPrefs.SetInt("Music",0);
				}
			break;
			case SoundType.Sound:
				if(ch.isChecked){
					PlayerPrefs.SetInt("Sound",1);
				} else {
					PlayerPrefs.SetInt("Sound",0);
				}
			break;
		}
	}
}
