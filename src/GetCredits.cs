/*
 * Opens one of two web pages, chosen by whether the RUS preference is 1.
 */
using UnityEngine;

public class GetCredits : MonoBehaviour {
	public void getCredits () {
		if (Prefs.I.RUS == 1) {
			Application.OpenURL("http://studio.example/");
		} else {
			Application.OpenURL("http://studio.example/en/");
		}
	}
}
