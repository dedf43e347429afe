using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the Image and Text colours of this object and its children in or out; fadeIn can set the
/// text first.
/// </summary>
public class FadeUI : MonoBehaviour {
	public float duration = 0.5f; // seconds for the fade
	private List<Graphic> graphics;

	void Awake () {
		graphics = new List<Graphic>();
		getChildren(transform);
	}

	void getChildren (Transform trn) {
		Graphic gr = trn.GetComponent<Graphic>();
		if (gr != null) {
			graphics.Add(gr);
		}
		foreach (Transform ch in trn) {
			getChildren(ch);
		}
	}

	/// <summary>
	/// The story's "/n" become line breaks.
	/// </summary>
	public void fadeIn (string text = null) {
		if (text != null) {
			GetComponent<Text>().text = text.Replace("/n", "\n");
		}
		StopAllCoroutines();
		StartCoroutine(fadeTo(1f));
	}

	public void fadeOut () {
		StopAllCoroutines();
		StartCoroutine(fadeTo(0f));
	}

	IEnumerator fadeTo (float alpha) {
		List<float> from = graphics.ConvertAll(gr => gr.color.a);
		for (float t = 0f; t < 1; t += Time.deltaTime/duration) {
			for (int i=0; i < graphics.Count; i++) {
				setAlpha(graphics[i], Mathf.Lerp(from[i], alpha, t));
			}
			yield return null;
		}
		foreach (Graphic gr in graphics) {
			setAlpha(gr, alpha);
		}
	}

	void setAlpha (Graphic gr, float alpha) {
		// Skips graphics destroyed since Awake.
		if (gr) {
			gr.color = new Color(gr.color.r, gr.color.g, gr.color.b, alpha);
		}
	}
}
