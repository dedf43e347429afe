/*
 * Fades the object and all its descendant sprites. Awake collects every SpriteRenderer, its
 * original color, and the same color with alpha set to beginAlpha. Start applies beginAlpha, waits
 * delay seconds, then lerps each sprite to its original color over duration. fadeOut runs the same
 * lerp in reverse when fade_out is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fade : MonoBehaviour {
	public float delay;
	public float beginAlpha;
	public float duration = 1f; // seconds for the fade
	private List<SpriteRenderer> spriteRenderers;

	/// <summary>
	/// color1 and color2 run parallel to spriteRenderers by index, holding the start (beginAlpha)
	/// color and the original color.
	/// </summary>
	private List<Color> color1;
	private List<Color> color2;

	public bool fade_out = true;
	
	
	void Awake () {
		spriteRenderers = new List<SpriteRenderer>();
		color1 = new List<Color>();
		color2 = new List<Color>();
		
		storeRendererInfo(this.gameObject);
		
		getChildren (transform);
	}
	
	void storeRendererInfo(GameObject obj) {
		SpriteRenderer rend = obj.GetComponent<SpriteRenderer>();
		
		if (rend != null) {
			// Add the renderer to our spriteRenderers list
			spriteRenderers.Add(rend);
			// Only alpha is replaced; RGB stays the renderer's own.
			color1.Add(new Color(rend.color.r,rend.color.g,rend.color.b,beginAlpha));
			color2.Add(rend.color);
		}
	}
	
	
	
	/// <summary>
	/// Walks the hierarchy level by level per branch, so each descendant is stored once.
	/// </summary>
	void getChildren (Transform trn) {
		List<Transform> trCh = new List<Transform>();
		// Go through all children of selected object
		foreach (Transform ch in trn) {
			trCh.Add (ch);
			
			storeRendererInfo(ch.gameObject);
		} foreach (Transform ch in trCh) {
			getChildren(ch);
		}
	}
	
	
	void Start () {
		for (int i=0; i < spriteRenderers.Count; i++) {
			spriteRenderers[i].color = color1[i];
		}
		
		StartCoroutine (delayTo ());
	}

	IEnumerator delayTo () {
		yield return new WaitForSeconds (delay);
		StartCoroutine (FadeTo ());
	}

	IEnumerator FadeTo() {
		// t advances by deltaTime/duration. With duration 2 and 0.02 s frames, the fade takes 100
		// frames.
		for (float t = 0f; t < 1; t += Time.deltaTime/duration) {
			for (int i=0; i < spriteRenderers.Count; i++) {
				// Renderers destroyed during the fade test false and are skipped.
				if (spriteRenderers[i]) {
					spriteRenderers[i].color = Color.Lerp(color1[i],color2[i],t);
				}
			}
			yield return null;
		}
		
		// The loop exits before t reaches 1, so the final colors are set exactly here.
		for (int i=0; i < spriteRenderers.Count; i++) {
			if (spriteRenderers[i]) {
				spriteRenderers[i].color = color2[i];
			}
		}
	}


	public void fadeOut () {
		if (fade_out == true) {
			StartCoroutine(FadeToOut());
		}
	}

	IEnumerator FadeToOut() {
		for (float t = 0f; t < 1; t += Time.deltaTime/duration) {
			for (int i=0; i < spriteRenderers.Count; i++) {
				if (spriteRenderers[i]) {
					spriteRenderers[i].color = Color.Lerp(color2[i],color1[i],t);
				}
			}
			yield return null;
		}
		
		for (int i=0; i < spriteRenderers.Count; i++) {
			if (spriteRenderers[i]) {
				spriteRenderers[i].color = color1[i];
			}
		}
	}
}
