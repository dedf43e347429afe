/*
 * Makes the sprite's alpha flicker at random. After an optional startDelay, Update picks a new
 * alpha every 1/speed seconds, keeping the RGB that Awake captured.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Animation_alphaNoise : MonoBehaviour {
	private bool go;
	private SpriteRenderer spr;
	private float alp;
	private float time;
	private Color col;
	
	public float startDelay = 1f;
	[Header("range (maxAlpha - percent)")]
	[Range(1,100)]
	public float range = 100;
	[Header("anim speed (fps)")]
	public float speed = 10;

	void Awake () {
		spr = GetComponent<SpriteRenderer>();
		col = spr.color;
		alp = col.a;

		if (startDelay > 0) {
			StartCoroutine("startStart");
		} else {
			time = Time.time + (1 / speed);
			go = true;
		}
	}

	IEnumerator startStart () {
		yield return new WaitForSeconds(startDelay);
		time = Time.time + (1 / speed);
		go = true;
	}

	void Update () {
		if (go && Time.time >= time) {
			// range is a percent of the original alpha. With alp 0.8 and range 50, the value falls
			// between 0.4 and 0.8; with range 100 it can drop to 0.
			float rnd = Random.Range (alp - ((alp / 100) * range), alp);
			spr.color = new Color (col.r, col.g, col.b, rnd);
			
			time = Time.time + (1 / speed);
		}
	}

	
}
