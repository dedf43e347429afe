/*
 * Once started is set, a mouse press on this collider counts as a wrong click: it plays snd and
 * sends miss to the GameLogic object.
 */
using UnityEngine;

public class SimClickButton : MonoBehaviour {

	public AudioClip snd;
	public bool started;
	void OnMouseDown(){
		if (started) {
			SoundManager.play (snd, 1, 0, false);
			GameObject.Find ("GameLogic").SendMessage ("miss");
		}
	}
}
