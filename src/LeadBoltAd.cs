/*
 * Uses the Ad pref as a counter so an ad loads on two of every three starts: 0 and 1 advance and
 * load, 2 wraps to 0 without an ad, and any other value resets to 1.
 */
using UnityEngine;

public class LeadBoltAd : MonoBehaviour {

	void Start () 
	{
		switch(PlayerPrefs.GetInt("Ad"))
		{
		case 0:PlayerPrefs.SetInt("Ad",1);PlayerPrefs.Save();LoadAd();break;
			
		case 1:PlayerPrefs.SetInt("Ad",2);PlayerPrefs.Save();LoadAd();break;
	
		case 2:
			PlayerPrefs.SetInt("Ad",0);PlayerPrefs.Save();break;
			
			default:
				PlayerPrefs.SetInt("Ad",1);PlayerPrefs.Save();LoadAd();break;
		}
	}
	
	public void LoadAd()
	{
		// Android only: passes the current Unity activity to a Java wrapper, requests an ad, then
		// releases the reference.
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject leadbolt = new AndroidJavaObject("com.unity.wrapper.LeadBoltUnity", activity);
		
		leadbolt.Call ("loadAd", "YOUR_LEADBOLT_AD_ID");
		leadbolt.Dispose ();	
	}
}
