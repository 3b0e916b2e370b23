/*
 * Prepares the saved player prefs and keeps its game object alive across scene loads. Awake picks
 * a loader by loadType and then saves. StandardLoader writes each default only when its key is
 * missing, so progress survives restarts. DefaultLoader deletes every pref and writes the same
 * defaults, which resets progress. The menu buttons, the ad counter and the sound scripts later
 * read these keys.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public enum LoadConfiguration{StandardLoadMode,DefaultLoadMode};
	public LoadConfiguration loadType;


	void Awake()
	{
		//DontDestroy on loading another level
				DontDestroyOnLoad(gameObject);

		//Make the Game manager begin
				if (loadType==LoadConfiguration.StandardLoadMode)StandardLoader();
				else DefaultLoader();

		//save options
				PlayerPrefs.Save();
	}
	
		void StandardLoader()
		{		//save former results
				// Without the HasKey guards, every launch would overwrite earned Pumps, distances
				// and unlocks with zeros.
				if (!PlayerPrefs.HasKey("Control"))PlayerPrefs.SetInt("Control",0);

				if (!PlayerPrefs.HasKey("L1Distance"))PlayerPrefs.SetInt("L1Distance",0);
				if (!PlayerPrefs.HasKey("L1Pumps"))PlayerPrefs.SetInt("L1Pumps",0);

				if (!PlayerPrefs.HasKey("L2Distance"))PlayerPrefs.SetInt("L2Distance",0);
				if (!PlayerPrefs.HasKey("L2Pumps"))PlayerPrefs.SetInt("L2Pumps",0);

				if (!PlayerPrefs.HasKey("L3Distance"))PlayerPrefs.SetInt("L3Distance",0);
				if (!PlayerPrefs.HasKey("L3Pumps"))PlayerPrefs.SetInt("L3Pumps",0);

				if (!PlayerPrefs.HasKey("Pumps"))PlayerPrefs.SetInt("Pumps",0);

				// 1 means locked; the menu buttons charge 500 and 1000 Pumps to set these to 0.
				if (!PlayerPrefs.HasKey("Location2Lock"))PlayerPrefs.SetInt("Location2Lock",1);
				if (!PlayerPrefs.HasKey("Location3Lock"))PlayerPrefs.SetInt("Location3Lock",1);

				if (!PlayerPrefs.HasKey("LocalPump"))PlayerPrefs.SetInt("LocalPump",0);
				if (!PlayerPrefs.HasKey("LocalDistance"))PlayerPrefs.SetInt("LocalDistance",0);
		//save global options
				if (!PlayerPrefs.HasKey("Music"))PlayerPrefs.SetInt ("Music", 1);
				if (!PlayerPrefs.HasKey("Sound"))	PlayerPrefs.SetInt ("Sound", 1);
				if (!PlayerPrefs.HasKey("EffectMusic"))	PlayerPrefs.SetInt ("EffectMusic", 0);
				if (!PlayerPrefs.HasKey("LifeLevel"))PlayerPrefs.SetInt ("LifeLevel", 1);
				if (!PlayerPrefs.HasKey("BonusLife"))PlayerPrefs.SetInt("BonusLife",1);
				if (!PlayerPrefs.HasKey("BonusStrong"))PlayerPrefs.SetInt("BonusStrong",1);

				if (!PlayerPrefs.HasKey("Tutorial"))PlayerPrefs.SetInt("Tutorial",1);

				//Ads part
				if (!PlayerPrefs.HasKey("Ad"))PlayerPrefs.SetInt("Ad",1);
				// With a start of 2, two Exit clicks bring Rate to 0, and from then on the
				// rate-exit button quits directly.
				if (!PlayerPrefs.HasKey("Rate"))PlayerPrefs.SetInt("Rate",2);
		}

		/// <summary>
		/// DeleteAll also clears keys not listed here, and this list must match StandardLoader so
		/// that both modes start from identical values.
		/// </summary>
		void DefaultLoader()
		{
			//delete all saves
				PlayerPrefs.DeleteAll();

			//save former results
				PlayerPrefs.SetInt("Control",0);

				PlayerPrefs.SetInt("L1Distance",0);
				PlayerPrefs.SetInt("L1Pumps",0);

				PlayerPrefs.SetInt("L2Distance",0);
				PlayerPrefs.SetInt("L2Pumps",0);

				PlayerPrefs.SetInt("L3Distance",0);
				PlayerPrefs.SetInt("L3Pumps",0);

				PlayerPrefs.SetInt("Pumps",0);

				PlayerPrefs.SetInt("Location2Lock",1);
				PlayerPrefs.SetInt("Location3Lock",1);

				PlayerPrefs.SetInt("LocalPump",0);
				PlayerPrefs.SetInt("LocalDistance",0);

			//save global options
				PlayerPrefs.SetInt("Music",1);
				PlayerPrefs.SetInt("Sound",1);
				PlayerPrefs.SetInt("EffectMusic",0);

				PlayerPrefs.SetInt ("LifeLevel", 1);
				PlayerPrefs.SetInt ("BonusLife", 1);
				PlayerPrefs.SetInt ("BonusStrong", 1);

				PlayerPrefs.SetInt ("Tutorial", 1);

				//Ads part
				PlayerPrefs.SetInt("Ad",1);
				PlayerPrefs.SetInt("Rate",2);
		}
	
}
