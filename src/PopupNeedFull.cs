/*
 * Singleton popup that shows the Canvas_popup child with the Russian or English title by
 * Prefs.I.RUS and plays fadein; hide plays fadeout. playanim stays true from show or hide until
 * endAnim is called; deactivate turns the canvas off.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupNeedFull : MonoBehaviour {

	public static PopupNeedFull I=null;
	public string titleRus;
	public string titleEng;
	
	[HideInInspector]
	public bool playanim;
	Animator anim;
	GameObject baseObj;
	Text txt;
	
	void Awake(){
		if (I == null) {
			I = this;
		} else if (I != this) {
			// Only this component is removed from a duplicate; its GameObject stays.
			Destroy(this);
		}
	}
	
	void Start () {
		baseObj = transform.Find("Canvas_popup").gameObject;
		anim = GetComponent<Animator>();
		txt = baseObj.transform.Find("Text_title").GetComponent<Text>();
		baseObj.SetActive(false);
	}
	
	public void show(){
		playanim = true;
		baseObj.SetActive(true);
		if(Prefs.I.RUS == 1){
			txt.text = titleRus;
		}else {	
			txt.text = titleEng;
		}
		anim.Play("fadein");
		startAnim();
	}
	
	public void hide(){
		playanim = true;
		anim.Play("fadeout");
		startAnim();
	}	
		
	public void startAnim(){
		playanim=true;
	}
	
	public void endAnim(){
		playanim=false;
	}
	
	public void deactivate(){
		baseObj.SetActive(false);
	}
}
