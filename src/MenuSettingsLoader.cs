/*
 * Ticks the music and sound checkboxes only when their stored values are exactly 1, and sets the
 * popup to the saved control index.
 */
using UnityEngine;

public class MenuSettingsLoader : MonoBehaviour {

	public UICheckbox chMusic;
	public UICheckbox chSound;
	public UIPopupList controlList;

	public void CheckMenuOptions(){
		if(PlayerPrefs.GetInt("Music") == 1){
			chMusic.isChecked = true;
		} else {
			chMusic.isChecked = false;
		}
		if(PlayerPrefs.GetInt("Sound") == 1){
			chSound.isChecked = true;
		} else {
			chSound.isChecked = false;
		}
		if(controlList != null){
			controlList.selection = controlList.items[PlayerPrefs.GetInt("Control")];
		}
	}
}
