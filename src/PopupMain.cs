/*
 * Configurable popup. show activates Canvas_popup, shows the Russian or English title by
 * Prefs.I.RUS and plays fadein. With a positive duration it hides itself after that many seconds.
 * foo_yes and foo_no fade out and send up to two configured messages each; playanim blocks them
 * until endAnim clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PopupMain : MonoBehaviour {
	
	public float duration=0;
	public string target_yes;
	public string method_yes;
	public string target_no;
	public string method_no;
	
	public string target_yes2;
	public string method_yes2;
	public string target_no2;
	public string method_no2;
	
	public string titleRus;
	public string titleEng;
	
	bool playanim;
	Animator anim; 
	GameObject baseObj;
	Text txt;
		
	void Start () {
		// Children are found by fixed names, so the prefab must contain Canvas_popup and its
		// Text_title.
		baseObj = transform.Find("Canvas_popup").gameObject;
		anim = GetComponent<Animator>();
		txt = baseObj.transform.Find("Text_title").GetComponent<Text>();
		baseObj.SetActive(false);
	}
	
	public void show(){
		baseObj.SetActive(true);
		string str=string.Empty;
		if(Prefs.I.RUS == 1){
			str = titleRus;
		}else {	
			str = titleEng;
		}
		// Both "|" and the literal two characters "/n" in a title become line breaks, so
		// "Level|locked" shows on two lines.
		str = str.Replace("|","\n");
		str = str.Replace("/n","\n");
		str = str.Replace("\n","\n");
		txt.text = str;
		anim.Play("fadein");
		startAnim();
		if(duration>0){
			StartCoroutine("durate");
		}
	}
	
	IEnumerator durate(){
		yield return new WaitForSeconds(duration);
		hide ();
	}
	
	public void hide(){
		// Stops a pending duration timer so it cannot fire hide again.
		StopAllCoroutines();
		anim.Play("fadeout");
		startAnim();
	}
	
	public void foo_yes(){
		if(!playanim){
			startAnim();
			anim.Play("fadeout");
			// With a target name the message goes to that found object; with none, to this popup's
			// own GameObject.
			if(!string.IsNullOrEmpty(target_yes)){
				if(!string.IsNullOrEmpty(method_yes)){
					GameObject.Find(target_yes).SendMessage(method_yes);
				}
			}else {
				if(!string.IsNullOrEmpty(method_yes)){
					SendMessage(method_yes);
				}
			}
			
			if(!string.IsNullOrEmpty(target_yes2)){
				if(!string.IsNullOrEmpty(method_yes2)){
					GameObject.Find(target_yes2).SendMessage(method_yes2);
				}
			}else {
				if(!string.IsNullOrEmpty(method_yes2)){
					SendMessage(method_yes2);
				}
			}
			
		}
	}
	
	public void foo_no(){
		if(!playanim){
			startAnim();
			anim.Play("fadeout");
			if(!string.IsNullOrEmpty(target_no)){
				if(!string.IsNullOrEmpty(method_no)){
					GameObject.Find(target_no).SendMessage(method_no);
				}
			}else {
				if(!string.IsNullOrEmpty(method_no)){
					SendMessage(method_no);
				}
			}
			
			
			if(!string.IsNullOrEmpty(target_no2)){
				if(!string.IsNullOrEmpty(method_no2)){
					GameObject.Find(target_no2).SendMessage(method_no2);
				}
			}else {
				if(!string.IsNullOrEmpty(method_no2)){
					SendMessage(method_no2);
				}
			}
		}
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
