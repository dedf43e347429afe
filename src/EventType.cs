/*
 * Declares six event kinds, explicitly numbered 0 to 5.
 */
using UnityEngine;

public enum EventType {
	none = 0,
	sendMessage = 1,
	getUrl = 2,
	getLevel = 3,
	clearPrefs = 4,
	exitApp = 5,

}
