/*
 * Handles the Escape key by the chosen action: ignore it, swap menus, or quit, with the quit paths
 * reading or lowering the saved "Rate" count.
 */
using UnityEngine;

public class BackScript : MonoBehaviour {
	
	public GameObject TargetMenu;
	public GameObject CurrentMenu;
	
	public enum BackAction{
		Nothing,
		Transition,
		RateExit,
		Exit
	}
	
	int N;
	
	public BackAction action;
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			switch(action){
			case BackAction.Nothing : break;
				
			case BackAction.Transition :
				Transition();
				break;
			case BackAction.RateExit:
				// Quits only while the saved count is zero, which includes an unset key; otherwise
				// swaps menus.
				if(PlayerPrefs.GetInt("Rate")==0)
					Application.Quit();
				else
					Transition();
				break;
			case BackAction.Exit:
				
				N = PlayerPrefs.GetInt("Rate");
				N--;
				// Clamps so the saved count never drops below zero.
				if(N<0) N=0;
				PlayerPrefs.SetInt("Rate",N);
				PlayerPrefs.Save();
				Application.Quit();
				break;
			}
		}
	}
	
	void Transition(){
		NGUITools.SetActive(CurrentMenu,false);
		NGUITools.SetActive(TargetMenu,true);
	}
}
