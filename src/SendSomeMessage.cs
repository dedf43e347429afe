/*
 * On a press, with SendOnClick set, calls the method mess on the object named obj; sendSomeMessage
 * calls a given method on its own object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SendSomeMessage : MonoBehaviour, IPointerDownHandler {
	
	public string mess;
	public string obj;
	public bool SendOnClick=true;
	
	public void sendSomeMessage(string message){
		if(!string.IsNullOrEmpty(message)){
			gameObject.SendMessage(message);
		}
	}
	
	public void OnPointerDown(PointerEventData eventData) {
		if(SendOnClick && !string.IsNullOrEmpty(mess)){
			GameObject.Find(obj).SendMessage(mess);
		}
	}
}
