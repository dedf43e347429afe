/*
 * Sets its Image sprite to the Russian or English variant by Prefs.I.RUS, at Start or on demand.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetImageLocalized : MonoBehaviour {

	public Sprite imgRus;
	public Sprite imgEng;
	
	void Start(){
		setImageLocalized();
	}
	
	public void setImageLocalized(){
		if(Prefs.I.RUS == 1){
			GetComponent<Image>().sprite = imgRus;
		}else {
			GetComponent<Image>().sprite = imgEng;
		}
	}
}
