/*
 * Pressing it loads Level1 when only one level is open, otherwise LevelSelect.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Btn_Play : MonoBehaviour, IPointerDownHandler {
	public void OnPointerDown (PointerEventData eventData) {
		if (Prefs.I.LEVELS_OPEN == 1) {
			LevelManager.I.getNextScene("Level1");
		} else {
			LevelManager.I.getNextScene("LevelSelect");
		}
	}
}
