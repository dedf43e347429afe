/*
 * Forwards scene-change requests, from code or from a pointer press when GetOnClick is set and
 * NextScene is non-empty, to LevelManager.I, and only logs when no LevelManager exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GetNextScene : MonoBehaviour, IPointerDownHandler {
	
	public bool GetOnClick;
	public string NextScene=string.Empty;

	public void getNextSceneWithBlack(string scn=""){
		nextScene(scn);
	}

	public void getNextScene(string scn=""){
		nextScene(scn);
	}

	public void OnPointerDown(PointerEventData eventData) {
		if(GetOnClick && NextScene != string.Empty){
			nextScene(NextScene);
		}
	}
	
	void nextScene(string scn){
		if(LevelManager.I){
			LevelManager.I.getNextScene(scn);
		}else {
			Debug.Log("No -LevelManager- in scene");
		}
	}
}
