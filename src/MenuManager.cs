using UnityEngine;

public class MenuManager : MonoBehaviour {

	public GameObject menuMain;
	public GameObject menuSettings;
	public GameObject menuLocations;
	public GameObject menuUpgrade;
/// <summary>
/// Menu ids, not read by any code here.
/// </summary>
enum MenuType {mMain,mLocations,mUpgrade,mSettings};

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
