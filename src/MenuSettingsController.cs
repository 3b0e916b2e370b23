using UnityEngine;

public class MenuSettingsController : MonoBehaviour {

	public GameObject MenuForMousePlatform; //Mouse or Keyboard Control
	public GameObject MenuForTouchPlatform; //Buttons or TouchScreen

	// Use this for initialization
	void Start () {
		// Always uses the touch menu; the mouse menu stays hidden on every platform.
		NGUITools.SetActive(MenuForMousePlatform,false);
		NGUITools.SetActive(MenuForTouchPlatform,true);
		MenuForTouchPlatform.GetComponent<MenuSettingsLoader>().CheckMenuOptions();
	}

}
