/*
 * Shows either the lock panel or the unlock panel for one location from a saved lock flag, and
 * shows the saved pump total.
 */
using UnityEngine;

public class LocationUnlocker : MonoBehaviour {

	public GameObject LockPanel;
	public GameObject UnlockPanel;
	public UILabel pumps;
	/// <summary>
	/// Only 2 and 3 have a case, so any other value leaves both panels as they were.
	/// </summary>
	public int LocationNumber = 2;//start from 2 second location

	// Use this for initialization
	void Start () {
		UpdateInf ();
	}
	
	public void UpdateInf () {
		switch (LocationNumber) {
				case 2:
						// Only a stored 1 counts as locked; an unset key reads as 0, which shows
						// the location unlocked.
						if (PlayerPrefs.GetInt ("Location2Lock") == 1) {
								NGUITools.SetActive (LockPanel, true);
								NGUITools.SetActive (UnlockPanel, false);
						} else {
								NGUITools.SetActive (LockPanel, false);
								NGUITools.SetActive (UnlockPanel, true);
						}
						break;
				case 3:
						if (PlayerPrefs.GetInt ("Location3Lock") == 1) {
								NGUITools.SetActive (LockPanel, true);
								NGUITools.SetActive (UnlockPanel, false);
						} else {
								NGUITools.SetActive (LockPanel, false);
								NGUITools.SetActive (UnlockPanel, true);
						}
						break;
				}

		pumps.text = "" + PlayerPrefs.GetInt ("Pumps");
	}
}
