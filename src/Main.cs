/*
 * Holds static game state (run flag, locale, planet, level); duplicate instances destroy their own
 * component.
 */
using UnityEngine;

public class Main : MonoBehaviour {

	private static Main I;

	public static bool run;
	public static int LOCALE_INT=1;
	public static int currPlanet;
	public static int currLevel;

	void Awake(){
		if (I == null) {
			I = this;
		} else if (I != this) {
			Destroy(this);
		}
	}
}
