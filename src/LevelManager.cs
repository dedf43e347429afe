/*
 * Singleton that switches scenes additively. getNextScene records the active scene's name and
 * loads the new scene after one frame. On the sceneLoaded callback it unsubscribes, sends fadeOut
 * to the BG and UI objects, and unloads the recorded scene after one second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Events;

public class LevelManager : MonoBehaviour {
		
	public static LevelManager I=null;
	
	public bool startIsHere;
	
	string currentScene=string.Empty;
	
	void Awake () {
		if (I == null) {
			I = this;
		} else if (I != this) {
			Destroy(this);
		}
	}
	
	void Start(){
		// With startIsHere set, the "Logo" scene loads at startup.
		if(startIsHere){
			getNextScene("Logo");
		}
	}
	
	public void getNextScene(string scene){
		StartCoroutine(preloading(scene));
	}
	
	
	void OnSceneLoaded(Scene scene, LoadSceneMode mode) {
		// Removed at once so this handler does not run again for later loads.
		SceneManager.sceneLoaded -= OnSceneLoaded;
		StartCoroutine(waitToDestroy(1f));
		// The fadeOut broadcast is skipped when leaving a scene named "start".
		if(currentScene != "start"){
			GameObject.Find("BG").BroadcastMessage("fadeOut",false,SendMessageOptions.DontRequireReceiver);
			GameObject.Find("UI").BroadcastMessage("fadeOut",false,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	IEnumerator preloading(string scene){
		currentScene = getSceneName();
		yield return null;
		SceneManager.LoadSceneAsync(scene,LoadSceneMode.Additive);
		SceneManager.sceneLoaded += OnSceneLoaded;
	}
	
	
	IEnumerator waitToDestroy(float sec=0){
		yield return new WaitForSeconds(sec);
		if(currentScene!=null||currentScene!=string.Empty){
			SceneManager.UnloadSceneAsync(currentScene);
		}
	}
	
	public string getSceneName(){
		return SceneManager.GetActiveScene().name;
	}
}
