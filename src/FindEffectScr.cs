using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One-shot sparkle: playAnim plays it on a found object, winAnim where it stands.
/// </summary>
public class FindEffectScr : MonoBehaviour {
	public float duration = 0.5f;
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
		winAnim();
	}

	public void winAnim () {
		StopCoroutine("sparkle");
		StartCoroutine("sparkle");
	}

	IEnumerator sparkle () {
		// Grows from half size while it fades out, then hides.
		for (float t = 0f; t < 1; t += Time.deltaTime/duration) {
			transform.localScale = Vector3.Lerp(initScale * 0.5f, initScale * 1.5f, t);
			spr.color = new Color(col.r, col.g, col.b, Mathf.Lerp(col.a, 0f, t));
			yield return null;
		}
		transform.localScale = initScale;
		spr.color = new Color(col.r, col.g, col.b, 0);
	}
}
