using UnityEngine;

public class OnlyOnMobile : MonoBehaviour {
	void Start () {
		//ищем платформу - только планшеты и телефоны
		if (!Application.isEditor) {
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				//ничего не делать - показать
			} else {
				gameObject.SetActive(false);
			}
		}
	}
}
