/*
 * Fills the menu labels from saved progress: best distance and pumps for each of three locations,
 * the pump balance, and level, current value, next value and price for three upgrades.
 * CheckMenuOptions runs at Start and is called again by the purchase buttons and the result screen
 * after they change stored values, so the labels catch up with storage.
 */
using UnityEngine;

public class MenuGameLoader : MonoBehaviour {

	public UILabel l1Distance;
	public UILabel l1Pumps;
	public UILabel l2Distance;
	public UILabel l2Pumps;
	public UILabel l3Distance;
	public UILabel l3Pumps;
	public UILabel Pumps;
	public UILabel UpgradePumps;
	public UILabel UpLifeLevel;
	public UILabel UpLifeCurrent;
	public UILabel UpLifeNext;
	public UILabel UpLifePrice;
	public UILabel UpBonLifeLevel;
	public UILabel UpBonLifeCurrent;
	public UILabel UpBonLifeNext;
	public UILabel UpBonLifePrice;
	public UILabel UpBonStrongLevel;
	public UILabel UpBonStrongCurrent;
	public UILabel UpBonStrongNext;
	public UILabel UpBonStrongPrice;
	/// <summary>
	/// Scratch value, reused first for the BonusLife level and then for the BonusStrong level.
	/// </summary>
	private int temp;

	void Start(){
		CheckMenuOptions();
	}

	public void CheckMenuOptions(){
		l1Distance.text = "" + PlayerPrefs.GetInt ("L1Distance") + " m";
		l2Distance.text = "" + PlayerPrefs.GetInt ("L2Distance") + " m";
		l3Distance.text = "" + PlayerPrefs.GetInt ("L3Distance") + " m";
		l1Pumps.text = "" + PlayerPrefs.GetInt ("L1Pumps");
		l2Pumps.text = "" + PlayerPrefs.GetInt ("L2Pumps");
		l3Pumps.text = "" + PlayerPrefs.GetInt ("L3Pumps");
		Pumps.text = "" + PlayerPrefs.GetInt ("Pumps");
		UpgradePumps.text = "" + PlayerPrefs.GetInt ("Pumps");

		// The life upgrade comes from a fixed table in which each level adds 10 to the value and
		// 50 to the price. Level 5 is the top and shows next equal to current with price 0. A
		// level outside 1–5, including an unset key read as 0, leaves these labels unchanged.
		switch (PlayerPrefs.GetInt ("LifeLevel")) {
				case 1:
						UpLifeLevel.text = "1";
						UpLifeCurrent.text = "10";
						UpLifeNext.text = "20";
						UpLifePrice.text = "100";
						break;
				case 2:
						UpLifeLevel.text = "2";
						UpLifeCurrent.text = "20";
						UpLifeNext.text = "30";
						UpLifePrice.text = "150";
						break;
				case 3:
						UpLifeLevel.text = "3";
						UpLifeCurrent.text = "30";
						UpLifeNext.text = "40";
						UpLifePrice.text = "200";
						break;
				case 4:
						UpLifeLevel.text = "4";
						UpLifeCurrent.text = "40";
						UpLifeNext.text = "50";
						UpLifePrice.text = "250";
						break;
				case 5:
						UpLifeLevel.text = "5";
						UpLifeCurrent.text = "50";
						UpLifeNext.text = "50";
						UpLifePrice.text = "0";
						break;

		}

		temp = PlayerPrefs.GetInt ("BonusLife");
		UpBonLifeLevel.text = "" + temp;
		// Derived, not tabulated: current is level × 2, and next and price come from level + 1, so
		// level 2 shows 4, then 6 and 150.
		UpBonLifeCurrent.text = "" + (temp * 2);
		if (temp < 5) {
			UpBonLifeNext.text = "" + ((temp + 1) * 2);
			UpBonLifePrice.text = "" + ((temp + 1) * 50);
		} else {
			UpBonLifeNext.text = "10";
			UpBonLifePrice.text = "0";
		}
		temp = PlayerPrefs.GetInt ("BonusStrong");
		UpBonStrongLevel.text = "" + temp;
		UpBonStrongCurrent.text = "" + (temp * 3);

		if (temp < 5) {
			UpBonStrongNext.text = "" + ((temp + 1) * 3);
			UpBonStrongPrice.text = "" + ((temp + 1) * 100);
		} else {
			UpBonStrongNext.text = "15";
			UpBonStrongPrice.text = "0";
		}
		PlayerPrefs.Save();
	}


}
