/*
 * On awake, resets the saved per-run pump and distance values to zero.
 */
using UnityEngine;

public class Config : MonoBehaviour {
	
	void Awake(){
		PlayerPrefs.SetInt("LocalPump",0);
		PlayerPrefs.SetInt("LocalDistance",0);
		PlayerPrefs.Save();
	}
}
