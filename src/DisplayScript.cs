using UnityEngine;

public class DisplayScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sets the main display's rendering resolution to 800 by 550.
		Display.main.SetRenderingResolution(800,550);
	}
}
