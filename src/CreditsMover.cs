/*
 * Scrolls the credits upward at spd units per second and lets a vertical drag move them. Three
 * seconds after a drag ends, scrolling resumes. Once y reaches endY, the code waits five seconds
 * and loads Title, unless the player drags again. Only the copy whose rus flag matches the RUS
 * preference stays active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class CreditsMover : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
	[HideInInspector]
	public bool moved;
	private float startEvPos;
	private float startObjPos;
	private float waitTime = 0f;
	private float outTime = 0f;
	private float endY = 2000f;
	private float spd = 50f;

	public bool rus = true;

	void Start () {
		// RUS 1 keeps the copies marked rus and disables the others; any other value does the
		// reverse.
		if (Prefs.I.RUS == 1) {
			if (rus == false) {
				gameObject.SetActive(false);
			}
		} else {
			if (rus == true) {
				gameObject.SetActive(false);
			}
		}

		if (gameObject.activeSelf) {
			StartCoroutine("moveUp");
		}
	}

	public void OnBeginDrag(PointerEventData data) {
		moved = true;
		startEvPos = data.position.y;
		startObjPos = transform.localPosition.y;
		StopCoroutine("moveUp");
		
	}
	public void OnDrag(PointerEventData data) {
		// The credits follow the pointer by its offset. If the object starts at y 100 and the
		// press is at 300, a pointer at 350 puts it at y 150.
		float pos = data.position.y - startEvPos + startObjPos;
		Vector3 oldPos = transform.localPosition;
		Vector3 newPos = new Vector3 (oldPos.x, pos, oldPos.z);
		transform.localPosition = newPos;
	}
	public void OnEndDrag(PointerEventData data) {
		moved = false;
		// A positive waitTime means waitUp is already counting down, so no second one starts. A
		// running countdown also continues through a new drag.
		if (waitTime <= 0) {
			StartCoroutine("waitUp");
		}
	}
	
	IEnumerator waitUp () {
		print("waitUpStart");
		waitTime = 3f;
		while (waitTime > 0) {
			waitTime -= Time.deltaTime;
			yield return null;
		}
		print("waitUpEnd");
		StartCoroutine("moveUp");
	}

	IEnumerator moveUp () {
		while (transform.localPosition.y < endY) {
			float oldY = transform.localPosition.y;
			// Also resets x and z to 0.
			transform.localPosition = new Vector3 (0f, oldY + spd * Time.deltaTime, 0f);

			if (moved) {
				yield break;
			}
			yield return null;
		}
		if (outTime <= 0) {
			StartCoroutine("waitOut");
		}
	}

	IEnumerator waitOut () {
		print ("waitoutStart-------------");
		outTime = 5f;
		while (outTime > 0) {
			outTime -= Time.deltaTime;
			// Dragging during the five-second wait cancels the scene change, and outTime 0 lets
			// the next waitOut start.
			if (moved) {
				outTime = 0f;
				yield  break;
			}
			yield return null;
		}
		print("waitoutEnd");
		LevelManager.I.getNextScene("Title");
	}


}
