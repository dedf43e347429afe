/*
 * Singleton holding player settings and progress. Awake loads the language, rated flag and
 * open-level count from PlayerPrefs, with defaults when a key is absent, and sets fixed values for
 * the rest. save writes back those three keys.
 */
using UnityEngine;

public class Prefs : MonoBehaviour {
	
	public static Prefs I=null;
	
	[HideInInspector]
	public int RUS=0;
	[HideInInspector]
	public int RATED=0;
	[HideInInspector]
	public int LEVELS_OPEN=0;
	[HideInInspector]
	public int RATE_TODAY=0;
	[HideInInspector]
	public int NUM_OBJECTS=0;
	[HideInInspector]
	public int Q_LEVEL=0;
	[HideInInspector]
	public int FULL=0;   // полная версия
	
	void Awake(){
		if (I == null) {
			I = this;
		} else if (I != this) {
			Destroy(this);
		}
		RATE_TODAY=1;
		if(PlayerPrefs.HasKey("rus")){
			RUS = PlayerPrefs.GetInt("rus");
		}else {	
			// With no saved choice, RUS is 1 only when the system language is Russian.
			if(Application.systemLanguage.ToString() != "Russian"){
				RUS = 0;
			}else {
				RUS = 1;
			}
		}
		if(PlayerPrefs.HasKey("rated")){
			RATED = PlayerPrefs.GetInt("rated");
		}else {
			RATED = 0;
		}
		if(PlayerPrefs.HasKey("levopen")){
			LEVELS_OPEN = PlayerPrefs.GetInt("levopen");
		}else {
			LEVELS_OPEN = 1;
		}
		
		
		
		NUM_OBJECTS = 20;
		FULL = 1;
		Q_LEVEL  = 5;
	}
	
	public void save(){
		PlayerPrefs.SetInt("rus",RUS);
		PlayerPrefs.SetInt("rated",RATED);
		PlayerPrefs.SetInt("levopen",LEVELS_OPEN);
	}
	
	public void clear(){
		LEVELS_OPEN=1;
		PlayerPrefs.DeleteAll();
	}
}
