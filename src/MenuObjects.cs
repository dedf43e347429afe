/*
 * Component with empty Start and Update; attaching it changes no behaviour.
 */
using UnityEngine;

public class MenuObjects : MonoBehaviour {

	void Start () {
		
	}
	

	void Update () {
	
	}
}
