/*
 * Keeps this object across scene loads, or destroys it when more than one EventSystem exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SingletonEventSystem : MonoBehaviour {

	void Awake()
	{
		EventSystem[] g = FindObjectsOfType(typeof(EventSystem)) as EventSystem[];
		if(g.Length>1){
			Destroy(this.gameObject);
		}else {
			DontDestroyOnLoad(this.gameObject);
		}
	
	}
}
