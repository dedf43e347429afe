using UnityEngine;

public class SingletonObject : MonoBehaviour {

	void Awake()
	{
		GameObject me = this.gameObject;
		// Find returns some object with this name. If that isn't this one, this copy destroys
		// itself.
		GameObject other = GameObject.Find(name);
		if(me.name == other.name && me.GetInstanceID() != other.GetInstanceID()){
			Destroy(this.gameObject);
		}
	}
}
