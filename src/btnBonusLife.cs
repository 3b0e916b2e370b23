/*
 * Buys the next BonusLife level. If the pump balance covers the price for the current level, the
 * click deducts that price, raises the level by one, saves, and refreshes the menu labels.
 */
using UnityEngine;

public class btnBonusLife : MonoBehaviour {

	public MenuGameLoader menu;
	private int pumps;

	void OnClick(){
		pumps = PlayerPrefs.GetInt ("Pumps");
		// Levels 1–4 cost 100, 150, 200 and 250. A click does nothing at level 5, at an unset
		// level read as 0, or when the balance is too low.
		switch(PlayerPrefs.GetInt("BonusLife")){
			case 1:
			if(pumps >= 100){
				pumps -= 100;
				PlayerPrefs.SetInt("Pumps",pumps);
				PlayerPrefs.SetInt("BonusLife",PlayerPrefs.GetInt("BonusLife") + 1);
				PlayerPrefs.Save();
				menu.CheckMenuOptions();
			}
			break;
			case 2:
			if(pumps >= 150){
				pumps -= 150;
				PlayerPrefs.SetInt("Pumps",pumps);
				PlayerPrefs.SetInt("BonusLife",PlayerPrefs.GetInt("BonusLife") + 1);
				PlayerPrefs.Save();
				menu.CheckMenuOptions();
			}
			break;
			case 3:
			if(pumps >= 200){
				pumps -= 200;
				PlayerPrefs.SetInt("Pumps",pumps);
				PlayerPrefs.SetInt("BonusLife",PlayerPrefs.GetInt("BonusLife") + 1);
				PlayerPrefs.Save();
				menu.CheckMenuOptions();
			}
			break;
			case 4:
			if(pumps >= 250){
				pumps -= 250;
				PlayerPrefs.SetInt("Pumps",pumps);
				PlayerPrefs.SetInt("BonusLife",PlayerPrefs.GetInt("BonusLife") + 1);
				PlayerPrefs.Save();
				menu.CheckMenuOptions();
			}
			break;
			case 5:
			
			break;
		}
	}
}
