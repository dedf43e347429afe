/*
 * Sends the configured message name to this object and all its children, ignoring any that lack a
 * receiver.
 */
using UnityEngine;

public class BroadcastSomeMessage : MonoBehaviour {
	public string message;

	public void broadcastSomeMessage () {
		BroadcastMessage (message, null, SendMessageOptions.DontRequireReceiver);
	}
}
