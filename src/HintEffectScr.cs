using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hint marker: playAnim moves it onto an object and pulses its sprite until stopAnim hides it.
/// </summary>
public class HintEffectScr : MonoBehaviour {
	public float duration = 0.5f; // seconds for one half of a pulse
	private SpriteRenderer spr;
	private Color col;
	private Vector3 initScale;

	void Awake () {
		spr = GetComponent<SpriteRenderer>();
		col = spr.color;
		initScale = transform.localScale;
		spr.color = new Color(col.r, col.g, col.b, 0);
	}

	public GameObject getReference () {
		return gameObject;
	}

	public void playAnim (Vector3 pos) {
		transform.localPosition = pos;
		StopCoroutine("pulse");
		StartCoroutine("pulse");
	}

	public void stopAnim () {
		StopCoroutine("pulse");
		transform.localScale = initScale;
		spr.color = new Color(col.r, col.g, col.b, 0);
	}

	IEnumerator pulse () {
		// Loops until stopAnim: grows and shows, then shrinks and dims.
		while (true) {
			for (float t = 0f; t < 1; t += Time.deltaTime/duration) {
				transform.localScale = Vector3.Lerp(initScale, initScale * 1.2f, t);
				spr.color = new Color(col.r, col.g, col.b, Mathf.Lerp(0.4f, col.a, t));
				yield return null;
			}
			for (float t = 0f; t < 1; t += Time.deltaTime/duration) {
				transform.localScale = Vector3.Lerp(initScale * 1.2f, initScale, t);
				spr.color = new Color(col.r, col.g, col.b, Mathf.Lerp(col.a, 0.4f, t));
				yield return null;
			}
		}
	}
}
