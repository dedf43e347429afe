using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// setPulse(true) pulses the scale of this object; setPulse(false) puts it back.
/// </summary>
public class Animation_pulse : MonoBehaviour {
	[Header("scale at the top of a pulse")]
	public float maxScale = 1.1f;
	public float duration = 0.5f; // seconds for one half of a pulse
	private Vector3 initScale;

	void Awake () {
		initScale = transform.localScale;
	}

	public void setPulse (bool on) {
		StopCoroutine("pulse");
		transform.localScale = initScale;
		if (on) {
			StartCoroutine("pulse");
		}
	}

	IEnumerator pulse () {
		while (true) {
			for (float t = 0f; t < 1; t += Time.deltaTime/duration) {
				transform.localScale = Vector3.Lerp(initScale, initScale * maxScale, t);
				yield return null;
			}
			for (float t = 0f; t < 1; t += Time.deltaTime/duration) {
				transform.localScale = Vector3.Lerp(initScale * maxScale, initScale, t);
				yield return null;
			}
		}
	}
}
