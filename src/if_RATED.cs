/*
 * With hideIt, the object is hidden once RATED is 1; without it, the object shows only then. rate
 * stores RATED 1 and hides the object.
 */
using UnityEngine;

public class if_RATED : MonoBehaviour {
	
	public bool hideIt;

	void Start () {
		if (hideIt) {
			if (Prefs.I.RATED == 1) {
				gameObject.SetActive(false);
			}
		} else {
			if (Prefs.I.RATED != 1) {
				gameObject.SetActive(false);
			}
		}
	}
	public void rate () {
		Prefs.I.RATED = 1;
		Prefs.I.save();
		gameObject.SetActive(false);
	}

	
}
