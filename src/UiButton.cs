/*
 * Performs one configured action, chosen by eventType, when a UI pointer goes down on this object,
 * after an optional click sound from SoundManager.I. The action can message a named object, open
 * geturl, load a scene through LevelManager, clear and save prefs, or quit the application.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Runtime.InteropServices;

public class UiButton : MonoBehaviour, IPointerDownHandler {

	public EventType eventType;
	public bool clickSound = true;

	//one of them
	public string sendTarget;
	public string sendMess;

	public string getLevelString;

	public string geturl;

	public string getPrefsString;



	void Start(){

		// An exit button is hidden on iOS and Android players but kept in the editor and on other
		// platforms.
		if (eventType == EventType.exitApp) {
			if (Application.isEditor) {
			}else if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
				gameObject.SetActive(false);
			}
		}
		
	}


	//Строка для выполнения всех скриптов
	public void OnPointerDown(PointerEventData eventData){
		if (clickSound) {
			SoundManager.I.playCustom("clickButton", 1.0f, 0f, false);
		}
		press ();
	}

	[DllImport("__Internal")]
	private static extern void openWindow(string url);

	public void press(){

		switch(eventType){
		case EventType.sendMessage:
			GameObject.Find(sendTarget).SendMessage(sendMess);
			return;
		case EventType.getUrl:
			// On WebGL the URL goes to the external openWindow function bound through
			// DllImport("__Internal"); elsewhere Application.OpenURL opens it.
			if (Application.platform == RuntimePlatform.WebGLPlayer) {
				openWindow (geturl);
			} else {
				Application.OpenURL (geturl);
			}
			return;
		case EventType.getLevel:
			LevelManager.I.getNextScene(getLevelString);
			return;
		case EventType.clearPrefs:
			Prefs.I.clear();
			Prefs.I.save();
			return;
		case EventType.exitApp:
			Application.Quit();
			return;
		}

	}
}
