/*
 * On start, reads the saved scene choice and loads the matching scene asynchronously.
 */
using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour {
	int key;
	string strSceneName;
	// Use this for initialization
	void Start () {
		StartCoroutine("LoadLevel");
	}
	
	IEnumerator LoadLevel(){
		if(PlayerPrefs.HasKey("GameScene"))
			key = PlayerPrefs.GetInt("GameScene");
		else
			key = 0;
		// Keys 1 to 3 pick their scene; a missing key or any other value falls back to SceneWay1.
		switch(key){
		case 1 : strSceneName = "SceneWay1"; break;
		case 2 : strSceneName = "SceneWay2"; break;
		case 3 : strSceneName = "SceneWay3"; break;
		default : strSceneName = "SceneWay1"; break;
		}
		AsyncOperation async = Application.LoadLevelAsync(strSceneName);
		while (!async.isDone) {
			yield return true;
		}
	}
}
