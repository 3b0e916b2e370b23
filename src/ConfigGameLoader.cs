/*
 * Sets up a run: clears the saved per-run counters, takes the starting life from the saved life
 * level, and picks which control panel and tutorial image to show. ChangeLife then keeps life
 * between zero and the start value, updating the slider, the label and a floating coloured hit
 * label.
 */
using UnityEngine;

public class ConfigGameLoader : MonoBehaviour {
	
	public UILabel labelHP;
	public UISlider sliderHP;
	public GameObject hitObject;
	public GameObject ControlPanel;
	public GameObject Tutorial, Control1, Control2, Control3;
	
	private float startLife, Life;
	private Color mGreen, mRed;
	private bool isComputer;
	
	void Awake(){
		
		PlayerPrefs.SetInt("LocalPump",0);
		PlayerPrefs.SetInt("LocalDistance",0);
		PlayerPrefs.Save();
		GetComponent<LocalInf>().setDistance(0);
		GetComponent<LocalInf>().setPumps(0);
		
		// Levels 1 to 5 map to 10 to 50 life; any other level leaves startLife at zero.
		switch(PlayerPrefs.GetInt("LifeLevel")){
		case 1: startLife = 10f; break;
		case 2: startLife = 20f; break;
		case 3: startLife = 30f; break;
		case 4: startLife = 40f; break;
		case 5: startLife = 50f; break;
		}
		
		Life = startLife;
		labelHP.text = ""+Life;
		
		mGreen = new Color(57f/255f,196/255f,62/255f);
		mRed = new Color(173/255f,66/255f,17/255f);
		
		if(PlayerPrefs.GetInt("Control")==1)
			NGUITools.SetActive(ControlPanel,true);
		else
			NGUITools.SetActive(ControlPanel,false);
		
		if(PlayerPrefs.GetInt("Tutorial")==1){
			NGUITools.SetActive(Tutorial,true);
			// Control 0 shows the Android or non-Android tutorial image by platform; control 1
			// shows the third one.
			switch(PlayerPrefs.GetInt("Control")){
			case 0:
				if(Application.platform == RuntimePlatform.Android){
					NGUITools.SetActive(Control2,true);
					NGUITools.SetActive(Control1,false);
					NGUITools.SetActive(Control3,false);
				}
				else {
					NGUITools.SetActive(Control1,true);
					NGUITools.SetActive(Control2,false);
					NGUITools.SetActive(Control3,false);
				}
				break;
			case 1: NGUITools.SetActive(Control3,true); 
				NGUITools.SetActive(Control1,false);
				NGUITools.SetActive(Control2,false);
				break;
			}
		}
	}
	
	public void ChangeLife(float dLife){
		Life+=dLife;
		
		// Example: start 30, life 25, dLife +10 gives 35, capped to 30, so the slider reads 1.
		if(Life > startLife)
			Life = startLife;
		if(Life <0)
			Life = 0;
		
		sliderHP.sliderValue = Life/startLife;
		
		// Moves the hit label back to the origin and calls Restart on it, so each change shows it
		// afresh.
		hitObject.transform.position = Vector3.zero;
		hitObject.GetComponent<UILabel>().text = dLife>=0? "+"+dLife: ""+dLife;
		hitObject.GetComponent<UILabel>().color = dLife>=0? mGreen: mRed;
		NGUITools.SetActive(hitObject,true);
		hitObject.GetComponent<HitLabelBehavior>().Restart();
		
		labelHP.text = ""+Life;
	}
	
	public float getLife(){
		return Life;
	}
	
	public void hideTutorial(){
		NGUITools.SetActive(Tutorial,false);
	}
}
