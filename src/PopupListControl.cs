/*
 * Saves the control choice picked in the popup and shows the label that goes with it.
 */
using UnityEngine;

public class PopupListControl : MonoBehaviour {

	public GameObject label1;
	public GameObject label2;

	private UIPopupList list;
	
	void Start () {
		// Retrieve the list
		list = GetComponent<UIPopupList>();
		
		// The popup sends each change of selection to OnSelectionChange on this object.
		list.eventReceiver = gameObject;
		list.functionName = "OnSelectionChange";
		
		setText();
	}
	
	void OnSelectionChange (string val)
	{
		// Only these two item strings are stored, as 0 and 1; any other selection is ignored.
		switch(val){
			case "kTouchScreen":
				PlayerPrefs.SetInt("Control",0);
				PlayerPrefs.Save();
				setText();
			break;
			case "kButtons":
				PlayerPrefs.SetInt("Control",1);
				PlayerPrefs.Save();
				setText();
			break;
		}
	}

	void setText(){
		switch(PlayerPrefs.GetInt("Control")){
			case 0:
				NGUITools.SetActive(label1,true);
				NGUITools.SetActive(label2,false);
			break;
			case 1:
				NGUITools.SetActive(label1,false);
				NGUITools.SetActive(label2,true);
			break;

		}
	}
}
