/*
 * Makes a sprite button that shows a per-language sprite. When the mouse is released over it, it
 * plays a shake animation and an optional sound, and forwards a message to a named object. Start
 * caches the original scale before anything else, because shake scales relative to it. locale
 * picks the sprite from Prefs.I.RUS. The animationRun flag ignores clicks while shake runs, so the
 * sound and message fire at most once per animation.
 */
using UnityEngine;
using System.Collections;

public class BtnScript : MonoBehaviour {

	public Sprite ENG;
	public Sprite RUS;

	public AudioClip sound;

	private SpriteRenderer tex;

	public string target = string.Empty;
	public string method = string.Empty;

	private Vector3 scal;
	private bool animationRun;

	// Use this for initialization
	void Start () {
		scal = transform.localScale;
		tex = GetComponent<SpriteRenderer> ();
		locale ();
	}

	public void locale(){
		// RUS 0 selects the English sprite and 1 the Russian one. Any other value, or a null
		// sprite for the chosen language, keeps the current sprite.
		if (Prefs.I.RUS == 0) {
			if (ENG != null) {
				tex.sprite = ENG;
			}
		} else if (Prefs.I.RUS == 1) {
			if (RUS != null) {
				tex.sprite = RUS;
			}

		}

	}

	void OnMouseUp () {

		print (animationRun);
		if (!animationRun) {
			StartCoroutine ("shake");

			//sound
			if (sound != null) {
				SoundManager.play (sound, 1, 0, false);
			}


			//message
			if (target != string.Empty && method != string.Empty) {
				// The message is sent only when both names are set, and the target is looked up by
				// name at click time.
				GameObject.Find (target).SendMessage (method);
			}
		}


	}

	/// <summary>
	/// Scales through 0.9, 0.8, 0.9, 1.1, 1.0, 0.9, 1.0 and 1.05 of the cached scale, 0.05 s apart,
	/// then returns to exactly the original scale after about 0.4 s.
	/// </summary>
	IEnumerator shake(){
		animationRun = true;

		float speed = 0.05f;
		float scaleMult = 0.9f;
		transform.localScale = new Vector3 (scal.x * scaleMult, scal.y * scaleMult, scal.z * scaleMult);
		yield return new WaitForSeconds (speed);

		scaleMult = 0.8f;
		transform.localScale = new Vector3 (scal.x * scaleMult, scal.y * scaleMult, scal.z * scaleMult);
		yield return new WaitForSeconds (speed);

		scaleMult = 0.9f;
		transform.localScale = new Vector3 (scal.x * scaleMult, scal.y * scaleMult, scal.z * scaleMult);
		yield return new WaitForSeconds (speed);

		scaleMult = 1.1f;
		transform.localScale = new Vector3 (scal.x * scaleMult, scal.y * scaleMult, scal.z * scaleMult);
		yield return new WaitForSeconds (speed);

		scaleMult = 1.0f;
		transform.localScale = new Vector3 (scal.x * scaleMult, scal.y * scaleMult, scal.z * scaleMult);
		yield return new WaitForSeconds (speed);

		scaleMult = 0.9f;
		transform.localScale = new Vector3 (scal.x * scaleMult, scal.y * scaleMult, scal.z * scaleMult);
		yield return new WaitForSeconds (speed);

		scaleMult = 1.0f;
		transform.localScale = new Vector3 (scal.x * scaleMult, scal.y * scaleMult, scal.z * scaleMult);
		yield return new WaitForSeconds (speed);

		scaleMult = 1.05f;
		transform.localScale = new Vector3 (scal.x * scaleMult, scal.y * scaleMult, scal.z * scaleMult);
		yield return new WaitForSeconds (speed);

		scaleMult = 1.0f;
		transform.localScale = new Vector3 (scal.x * scaleMult, scal.y * scaleMult, scal.z * scaleMult);

		animationRun = false;
	}
}
