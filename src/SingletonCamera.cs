/*
 * Keeps this object across scene loads, or destroys it when more than one Camera exists.
 */
using UnityEngine;

public class SingletonCamera : MonoBehaviour {

	public static Camera I;
	
	void Awake()
	{
		Camera[] g = FindObjectsOfType(typeof(Camera)) as Camera[];
		if(g.Length>1){
			Destroy(this.gameObject);
		}else {
			DontDestroyOnLoad(this.gameObject);
		}
	}
}
