/*
 * Handles one menu button's click, picked by the action field: it switches menu objects, stores
 * the chosen scene number before loading the loading scene, spends Pumps to unlock locations 2 and
 * 3, and counts down Rate, which decides whether exiting quits at once.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {
		public GameObject TargetMenu;
		public GameObject CurrentMenu;
		public enum ButtonAction{Nothing,Transition,StartWay1,StartWay2,StartWay3,UnlockWay2,UnlockWay3,RateExit,LinkExit,Exit};
		public ButtonAction action;
		private int N;

		public LocationUnlocker Unlocker;


	void OnClick()
	{

		switch (action)
		{
		case ButtonAction.Nothing:break;
		case ButtonAction.Transition:Transition();break;

		case ButtonAction.StartWay1:PlayerPrefs.SetInt("GameScene",1);PlayerPrefs.Save();Application.LoadLevel("SceneLoad");break;
		// While locked (value 1), the click only opens TargetMenu if Pumps reaches the price, 500
		// here and 1000 for location 3; with fewer pumps nothing happens.
		case ButtonAction.StartWay2:if (PlayerPrefs.GetInt("Location2Lock")==1)
				{	if (PlayerPrefs.GetInt("Pumps")>=500)Transition();
					}		
				else
					{PlayerPrefs.SetInt("GameScene",2);PlayerPrefs.Save();Application.LoadLevel("SceneLoad");}
			break;
		case ButtonAction.StartWay3:if (PlayerPrefs.GetInt("Location3Lock")==1)
				{	if (PlayerPrefs.GetInt("Pumps")>=1000)Transition();
					}		
				else
					{PlayerPrefs.SetInt("GameScene",3);PlayerPrefs.Save();Application.LoadLevel("SceneLoad");}
			break;
		case ButtonAction.UnlockWay2:PlayerPrefs.SetInt("Location2Lock",0);
				PlayerPrefs.SetInt("Pumps",PlayerPrefs.GetInt("Pumps")-500);
				// Saving before UpdateInf matters because the lock display re-reads the prefs.
				PlayerPrefs.Save();Unlocker.UpdateInf();Transition();
			break;
		case ButtonAction.UnlockWay3:PlayerPrefs.SetInt("Location3Lock",0);
										PlayerPrefs.SetInt("Pumps",PlayerPrefs.GetInt("Pumps")-1000);PlayerPrefs.Save();
				Unlocker.UpdateInf();Transition();break;

		case ButtonAction.RateExit:if (PlayerPrefs.GetInt("Rate")==0) Application.Quit();
				else Transition();
			break;
		case ButtonAction.LinkExit:PlayerPrefs.SetInt("Rate",0);PlayerPrefs.Save();
				Application.OpenURL("market://search?q=com.example.game.way_of_ghosts.v1");
				Application.Quit();
			break;
		// Rate starts at 2, so Exit clicks step it 2, 1, 0, 0; once it is 0, RateExit quits
		// instead of opening TargetMenu.
		case ButtonAction.Exit:N=PlayerPrefs.GetInt("Rate");N--;if (N<0)N=0;PlayerPrefs.SetInt("Rate",N);
			PlayerPrefs.Save();Application.Quit();break;

		}
	}
	
	void Transition()
	{
		NGUITools.SetActive(CurrentMenu,false);
		NGUITools.SetActive(TargetMenu,true);
	}
}
