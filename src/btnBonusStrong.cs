/*
 * Buys the next BonusStrong level. When enough pumps are stored, the click pays the price set by
 * the current level, adds one to that level, saves, and makes the menu redraw its labels.
 */
using UnityEngine;

public class btnBonusStrong : MonoBehaviour {
	
	public MenuGameLoader menu;
	private int pumps;
	
	void OnClick(){
		pumps = PlayerPrefs.GetInt ("Pumps");
		// Each step costs 100 more: 200 at level 1, up to 500 at level 4. Level 5, an unset level
		// read as 0, and a short balance all leave everything unchanged.
		switch(PlayerPrefs.GetInt("BonusStrong")){
		case 1:
			if(pumps >= 200){
				pumps -= 200;
				PlayerPrefs.SetInt("Pumps",pumps);
				PlayerPrefs.SetInt("BonusStrong",PlayerPrefs.GetInt("BonusStrong") + 1);
				PlayerPrefs.Save();
				menu.CheckMenuOptions();
			}
			break;
		case 2:
			if(pumps >= 300){
				pumps -= 300;
				PlayerPrefs.SetInt("Pumps",pumps);
				PlayerPrefs.SetInt("BonusStrong",PlayerPrefs.GetInt("BonusStrong") + 1);
				PlayerPrefs.Save();
				menu.CheckMenuOptions();
			}
			break;
		case 3:
			if(pumps >= 400){
				pumps -= 400;
				PlayerPrefs.SetInt("Pumps",pumps);
				PlayerPrefs.SetInt("BonusStrong",PlayerPrefs.GetInt("BonusStrong") + 1);
				PlayerPrefs.Save();
				menu.CheckMenuOptions();
			}
			break;
		case 4:
			if(pumps >= 500){
				pumps -= 500;
				PlayerPrefs.SetInt("Pumps",pumps);
				PlayerPrefs.SetInt("BonusStrong",PlayerPrefs.GetInt("BonusStrong") + 1);
				PlayerPrefs.Save();
				menu.CheckMenuOptions();
			}
			break;
		case 5:
			
			break;
		}
	}
}
