/*
 * Shows a level-select button as active or inactive from Prefs.I.LEVELS_OPEN. On a press it either
 * loads its scene through LevelManager or shows a popup it finds by name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;

public class LevelButton : MonoBehaviour,IPointerDownHandler {
	
	public int level=1;
	public string scene="Level1";
	public Sprite active;
	public Sprite inactive;
	public bool onlyFull;
	bool stateActive;
	public bool clickSound=true;
	
	public void Start(){
		StartCoroutine("startStart");
	}
	
	IEnumerator startStart(){
		yield return new WaitForSeconds(0.1f);
		// The highest open level also pulses. For example, with LEVELS_OPEN 3, levels 1 to 3 are
		// active and only level 3 pulses.
		if(Prefs.I.LEVELS_OPEN==level){
			GetComponent<Image>().sprite = active;
			stateActive=true;
			SendMessage("setPulse",true);
		}
		
		if(Prefs.I.LEVELS_OPEN >= level){
			GetComponent<Image>().sprite = active;
			stateActive=true;
		}else {
			GetComponent<Image>().sprite = inactive;
		}
		
	}
	
	public void OnPointerDown(PointerEventData eventData) {
		getLevel();
	}
	
	void getLevel(){
		// onlyFull buttons never load a scene: an active one shows popup_needFull, an inactive one
		// popup_needPrev.
		if(onlyFull){
			if(stateActive){
				GameObject.Find("popup_needFull").SendMessage("show");
			}else {
				GameObject.Find("popup_needPrev").SendMessage("show");
			}
		}else {
			if(stateActive){
				if(clickSound){
					SoundManager.I.playCustom("clickButton",1,0,false);
				}
				LevelManager.I.getNextScene(scene);
			}else {
				GameObject.Find("popup_needPrev").SendMessage("show");
			}
		}
		
	}
	
}
