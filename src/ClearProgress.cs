/*
 * Resets the stored preferences through Prefs.I and then saves them.
 */
using UnityEngine;

public class ClearProgress : MonoBehaviour {

	public void clearProgress () {
		Prefs.I.clear ();
		Prefs.I.save ();
	}
}
