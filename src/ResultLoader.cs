/*
 * Shows either the main menu or the last run's result, depending on a GameMenu flag that is reset
 * to 0 here, so a result shows once. Showing a result adds the run's pumps to the balance, keeps
 * the higher of the run and the stored best for the played location, saves, and refreshes the menu
 * labels.
 */
using UnityEngine;

public class ResultLoader : MonoBehaviour {

	public GameObject menu;
	public GameObject result;
	public UILabel distance;
	public UILabel distanceNew;
	public UILabel pump;
	public UILabel pumpRecord;
	public UILabel allPumps;
	public MenuGameLoader mGame;

	int d1,d2,d3;
	int p,p1,p2,p3;

	void Start () {
		// On first launch, create the flag as 0 and show the menu.
		if(!PlayerPrefs.HasKey("GameMenu")){
			NGUITools.SetActive(menu,true);
			NGUITools.SetActive(result,false);
			PlayerPrefs.SetInt("GameMenu",0);
			PlayerPrefs.Save();
			return;
		}
		if(PlayerPrefs.GetInt("GameMenu") == 1){
			NGUITools.SetActive(menu,false);
			NGUITools.SetActive(result,true);
			PlayerPrefs.SetInt("GameMenu",0);
			PlayerPrefs.Save();
		} else {
			NGUITools.SetActive(menu,true);
			NGUITools.SetActive(result,false);
			return;
		}

		d1 = PlayerPrefs.GetInt("LocalDistance");
		p1 = PlayerPrefs.GetInt("LocalPump");

		// A GameScene outside 1–3 leaves d2 and p2 at 0 and writes no record.
		switch(PlayerPrefs.GetInt("GameScene")){
			case 1:
				d2 = PlayerPrefs.GetInt("L1Distance");
				p2 = PlayerPrefs.GetInt("L1Pumps");
			break;
			case 2:
				d2 = PlayerPrefs.GetInt("L2Distance");
				p2 = PlayerPrefs.GetInt("L2Pumps");
			break;
			case 3:
				d2 = PlayerPrefs.GetInt("L3Distance");
				p2 = PlayerPrefs.GetInt("L3Pumps");
			break;
		}

		// A 120 m run against a 90 m best stores 120, and the run's pumps are added to the balance
		// even when they set no record.
		d3 = Mathf.Max(d1,d2);
		p3 = Mathf.Max (p1,p2);
		p = PlayerPrefs.GetInt("Pumps");
		p += p1;
		PlayerPrefs.SetInt("Pumps",p);

		distance.text = "" + d1 + " m";
		distanceNew.text = ""+ d3 + " m";
		pump.text = "" + p1;
		pumpRecord.text = "" + p3;
		allPumps.text = "" + p;

		switch(PlayerPrefs.GetInt("GameScene")){
			case 1:
				PlayerPrefs.SetInt("L1Distance",d3);
				PlayerPrefs.SetInt("L1Pumps",p3);
			break;
			case 2:
				PlayerPrefs.SetInt("L2Distance",d3);
				PlayerPrefs.SetInt("L2Pumps",p3);
			break;
			case 3:
				PlayerPrefs.SetInt("L3Distance",d3);
				PlayerPrefs.SetInt("L3Pumps",p3);
			break;
		}

		PlayerPrefs.Save();

		mGame.CheckMenuOptions();

	}
}
