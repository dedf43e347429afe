using UnityEngine;

public class SingletonObject : MonoBehaviour {

	void Awake()
	{
		GameObject me = this.gameObject;
		// Every live copy with this name is looked at: if another one is there, this copy came
		// later and destroys itself.
		foreach(SingletonObject other in FindObjectsOfType(typeof(SingletonObject)) as SingletonObject[]){
			if(me.name == other.name && me.GetInstanceID() != other.gameObject.GetInstanceID()){
				Destroy(this.gameObject);
			}
		}
	}
}
