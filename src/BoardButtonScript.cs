/*
 * Shows and animates one hidden-object icon in a board slot. setIt, setGhost, moveIt and findIt
 * each store a HiddenObjectInfo, clear ready and start a coroutine (scaleIn, slideTo or scaleOut).
 * That coroutine ends either by showing the icon, which makes the slot ready again, or by clearing
 * the slot. While the slot is ready, a press sends startHinting with obj to the GameLogic object
 * and plays a sound. reload slides the mask window over the grey copy of the icon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BoardButtonScript : MonoBehaviour, IPointerDownHandler {

	[HideInInspector]
	public HiddenObjectSpace.HiddenObjectInfo obj;
	[HideInInspector]
	public float step;
	[HideInInspector]
	public float maxX;	//максимальный x - не используется
	[HideInInspector]
	public bool ready;

	/// <summary>
	/// True while slideTo runs, so that scaleIn waits for the slide to finish.
	/// </summary>
	private bool moving;
	/// <summary>
	/// Set by setIt and setGhost and cleared at the end of scaleIn. It tells slideTo to leave the
	/// slot shrunk so the pending scaleIn can grow it.
	/// </summary>
	private bool newObj;

	private Vector3 initScale;
	private Vector3 minScale;
	private Vector3 initPos;

	private Transform ena;
	private Transform dis;
	private Transform mask;
	private Image imEnabled;
	private Image imDisabled;


	void Awake () {
		initScale = transform.localScale;
		minScale = new Vector3(0.01f, 0.01f, 0.01f);

		// Requires a child "mask" holding "imageDisabled", plus a child "imageEnabled". If either
		// is missing, Find returns null and the following lines throw.
		mask = transform.Find("mask");

		dis = mask.Find("imageDisabled");

		imEnabled = transform.Find("imageEnabled").gameObject.GetComponent<Image>();
		imDisabled = dis.GetComponent<Image>();

		imEnabled.sprite = null;
		imEnabled.color = Color.clear;
		imDisabled.sprite = null;
		imDisabled.color = Color.clear;
	}

	public void OnPointerDown(PointerEventData eventData) {
		// Presses are ignored while any animation is running, because every animation clears ready
		// first.
		if (ready) {
			GameObject.Find("GameLogic").SendMessage("startHinting", obj);
			SoundManager.I.playCustom("hintButton", 1f, 0f, false);
		}
	}
	
	public void reload (float normalized) {
    	// dis is a child of mask and moves by the opposite amount, so the grey image stays fixed
    	// while the mask shifts. For example, normalized 0.5 gives mask y 64 and dis y -64.
    	mask.localPosition = new Vector3(mask.localPosition.x, Mathf.Lerp(0, 128, normalized), mask.localPosition.z);
    	dis.localPosition = new Vector3(mask.localPosition.x, Mathf.Lerp(0, -128, normalized), mask.localPosition.z);
    }

    public HiddenObjectSpace.HiddenObjectInfo getInfo () {
    	// The slot stops reacting to presses once its info is handed out.
    	ready = false;
    	return obj;
    }

	public void setIt (HiddenObjectSpace.HiddenObjectInfo ob) {
		newObj = true;
		obj = ob;
		ready = false;
		StartCoroutine ("scaleIn");
	}

	public void setGhost (Sprite ghostIcon) {
		// A placeholder info, marked ghost, that carries only the given icon.
		obj = new HiddenObjectSpace.HiddenObjectInfo(null);
		obj.boardIcon = ghostIcon;
		obj.ghost = true;
		newObj = true;
		ready = false;
		StartCoroutine ("scaleIn");
	}

	public void moveIt (HiddenObjectSpace.HiddenObjectInfo ob = null) {
		obj = ob;
		ready = false;
		// The slide starts here, and slideTo snaps back to this position at the end. The slot
		// therefore returns to its place showing the new obj rather than staying moved.
		initPos = transform.localPosition;
		
		StartCoroutine ("slideTo");
	}

	public void findIt (HiddenObjectSpace.HiddenObjectInfo ob = null) {
		obj = ob;
		ready = false;
		StartCoroutine ("scaleOut");
	}

	public void clearInfo () {
		print ("clear");
		ready = false;
		imEnabled.sprite = null;
		imEnabled.color = Color.clear;
		imDisabled.sprite = null;
		imDisabled.color = Color.clear;
		obj = null;
	}

	public void showInfo () {
		ready = true;
		imEnabled.sprite = obj.boardIcon;
		imEnabled.color = Color.white;
		imDisabled.sprite = obj.boardIcon;
		imDisabled.color = Color.grey;
	}



	IEnumerator scaleOut () {
		transform.localScale = initScale;
		// Lasts 0.2 s. Because t advances by deltaTime/0.2, it reaches 1 after 0.2 s of frames.
		for (float t = 0; t < 1; t += Time.deltaTime/0.2f) {
			transform.localScale = Vector3.Lerp(initScale, minScale, t);
			yield return null;
		}
		

		// A null obj clears the slot and leaves its scale near minScale. A later slideTo or
		// scaleOut resets the scale first, and scaleIn grows it from minScale.
		if (obj != null) {
			transform.localScale = initScale;
			showInfo();
			ready = true;
		} else {
			clearInfo();
		}
		
	}

	IEnumerator scaleIn () {
		// The extra 0.1 s wait while moving lets the 0.2 s slide end before the new icon appears.
		yield return new WaitForSeconds(0.1f);
		if (moving) {
			yield return new WaitForSeconds(0.1f);
		}
		showInfo();
		for (float t = 0; t < 1; t += Time.deltaTime/0.2f) {
			transform.localScale = Vector3.Lerp(minScale, initScale, t);
			yield return null;
		}
		
		transform.localScale = initScale;
		newObj = false;
		ready = true;
	}

	IEnumerator slideTo () {
		moving = true;
		transform.localScale = initScale;
		for (float t = 0; t < 1; t += Time.deltaTime/0.2f) {
			transform.localPosition = new Vector3(Mathf.Lerp(initPos.x, initPos.x - step, t), initPos.y, initPos.z);

			yield return null;
		}

		if (obj != null) {
			moving = false;
			transform.localPosition = initPos;
			// A new object stays shrunk so that scaleIn can grow it. Otherwise the icon is shown
			// at once.
			if (newObj) {
				transform.localScale = minScale;
			} else {
				showInfo();
				ready = true;
			}
		} else {
			//вместо пустоты
			moving = false;
			transform.localPosition = initPos;
			clearInfo();
		}
	}




}
