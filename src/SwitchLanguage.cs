/*
 * Shows a Russian or English sprite on this UI Image according to Prefs.I.RUS. When SwitchOnClick
 * is set, a click flips the saved language, saves it and calls Texts.I.setLocale. It then asks
 * each object named in sendToGameObjects to run setImageLocalized, and finally refreshes its own
 * sprite.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SwitchLanguage : MonoBehaviour, IPointerClickHandler {
	public Sprite imgRus;
	public Sprite imgEng;

	public bool SwitchOnClick;
	public string[] sendToGameObjects;

	// Use this for initialization
	void Start () {
		setImageLocalized ();
	}
	
	public void setImageLocalized () {

		if (Prefs.I.RUS == 1) {
			GetComponent<Image>().sprite = imgRus;
		} else {
			GetComponent<Image>().sprite = imgEng;
		}

	}
	public void OnPointerClick(PointerEventData pointerEventData){
		if (SwitchOnClick) {

			//Texts
			if(Prefs.I.RUS==1){
				Prefs.I.RUS=0;
				Prefs.I.save();
				Texts.I.setLocale();
			}else{
				Prefs.I.RUS=1;
				Prefs.I.save();
				Texts.I.setLocale();
			}

			if(sendToGameObjects != null && sendToGameObjects.Length > 0){
				foreach(string obj in sendToGameObjects){
					// Names are looked up at click time, and each target needs a setImageLocalized
					// receiver.
					GameObject.Find(obj).SendMessage("setImageLocalized");
				}
			}


			setImageLocalized ();
		}
	}
}
