/*
 * Destroys the whole GameObject this component is on when destroyThis is called.
 */
using UnityEngine;

public class DestroyThis : MonoBehaviour {

	public void destroyThis () {
		Destroy (this.gameObject);
	}

}
