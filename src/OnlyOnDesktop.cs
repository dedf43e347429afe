using UnityEngine;

public class OnlyOnDesktop : MonoBehaviour {
	void Start () {
		//ищем платформу - на планшетах и телефонах скрыть
		if (!Application.isEditor) {
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				gameObject.SetActive(false);
			}
		}
	}
}
