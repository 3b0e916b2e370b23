/*
 * Upgrades LifeLevel by one when the pump balance covers the price for the current level. The
 * click then saves the new balance and level and refreshes the menu labels.
 */
using UnityEngine;

public class btnLife : MonoBehaviour {

	public MenuGameLoader menu;
	private int pumps;

	void OnClick(){
	pumps = PlayerPrefs.GetInt ("Pumps");
	// The prices 100, 150, 200 and 250 match the table MenuGameLoader shows for levels 1–4. Level
	// 5 is the top, and clicking there does nothing.
	switch(PlayerPrefs.GetInt("LifeLevel")){
	case 1:
	if(pumps >= 100){
		pumps -= 100;
		PlayerPrefs.SetInt("Pumps",pumps);
		PlayerPrefs.SetInt("LifeLevel",PlayerPrefs.GetInt("LifeLevel") + 1);
		PlayerPrefs.Save();
		menu.CheckMenuOptions();
	}
			break;
	case 2:
	if(pumps >= 150){
		pumps -= 150;
		PlayerPrefs.SetInt("Pumps",pumps);
		PlayerPrefs.SetInt("LifeLevel",PlayerPrefs.GetInt("LifeLevel") + 1);
		PlayerPrefs.Save();
		menu.CheckMenuOptions();
	}
			break;
	case 3:
	if(pumps >= 200){
		pumps -= 200;
		PlayerPrefs.SetInt("Pumps",pumps);
		PlayerPrefs.SetInt("LifeLevel",PlayerPrefs.GetInt("LifeLevel") + 1);
		PlayerPrefs.Save();
		menu.CheckMenuOptions();
	}
			break;
	case 4:
	if(pumps >= 250){
		pumps -= 250;
		PlayerPrefs.SetInt("Pumps",pumps);
		PlayerPrefs.SetInt("LifeLevel",PlayerPrefs.GetInt("LifeLevel") + 1);
		PlayerPrefs.Save();
		menu.CheckMenuOptions();
	}
			break;
	case 5:

			break;
	}
	}
}
