/*
 * Loads the title voice clip from the Russian or English speech folder according to Prefs.I.RUS,
 * then plays it once through SoundManager after delay seconds.
 */
using UnityEngine;
using System.Collections;

public class SoundTitle : MonoBehaviour {

	private AudioClip snd;
	public float vol = 1;
	public float delay=2f;

	// Use this for initialization
	void Start () {

		// Only RUS equal to 1 selects Russian; any other value loads the English clip.
		if (Prefs.I.RUS == 1) {	
			snd = Resources.Load ("speechRus/000_TheMagicStorm") as AudioClip;
		} else {
			snd = Resources.Load ("speechEng/000_TheMagicStorm") as AudioClip;
		}

		StartCoroutine ("playAfter");

	}

	IEnumerator playAfter(){
		yield return new WaitForSeconds (delay);
		SoundManager.play (snd, vol, 0, false);
	}

}
