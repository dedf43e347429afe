/*
 * Opens url on pointer down when GetOnClick is set. In WebGL builds it calls an openWindow
 * function supplied by a JavaScript plugin; elsewhere it uses Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Runtime.InteropServices;

public class Btn_Get_Url : MonoBehaviour, IPointerDownHandler {
	public string url;

	[DllImport("__Internal")]
	private static extern void openWindow(string url);


	public bool GetOnClick = true;

	public void OnPointerDown (PointerEventData eventData) {
		if (GetOnClick) {
			getUrlWindow();
		}
	}

	public void getUrlWindow() {
		if (Application.platform == RuntimePlatform.WebGLPlayer) {
			openWindow(url);
		} else {
			Application.OpenURL(url);
		}
	}
}
