/*
 * Singleton popup that shows its Canvas_popup child with a localized title chosen by Prefs.I.RUS.
 * It fades in on show and out on hide; endAnim clears playanim and deactivate hides the canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PopupNeedPrev : MonoBehaviour {

	public static PopupNeedPrev I=null;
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
			// A duplicate loses only this component, not its GameObject.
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
		string str=string.Empty;
		if(Prefs.I.RUS == 1){
			str = titleRus;
		}else {	
			str = titleEng;
		}
		// "|" and the literal "/n" in the title are turned into line breaks before display.
		str = str.Replace("|","\n");
		str = str.Replace("/n","\n");
		str = str.Replace("\n","\n");
		txt.text = str;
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
		print ("deactivate");
		baseObj.SetActive(false);
	}
}
