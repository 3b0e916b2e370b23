/*
 * Shows Lock while Location3Lock is 1 and Unlock otherwise, at Start and on every later UpdateInf
 * call.
 */
using UnityEngine;

public class Location3CheckLock : MonoBehaviour {

		public GameObject Lock;
		public GameObject Unlock;
	void Start () 
	{
		UpdateInf();
	}

		public void UpdateInf()
		{if (PlayerPrefs.GetInt("Location3Lock")==1){NGUITools.SetActive(Lock,true);NGUITools.SetActive(Unlock,false);}
			else {NGUITools.SetActive(Lock,false);NGUITools.SetActive(Unlock,true);}
		}
}
