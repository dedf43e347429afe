/*
 * Plays thunderSound through SoundManager at vol, either when playSoundShot1 is called or, if
 * PlayOnClick is set, on a UI pointer click on this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlaySoundShot1 : MonoBehaviour, IPointerClickHandler{

	public bool PlayOnClick;

	public AudioClip thunderSound;
	public float vol = 1f;

	public void playSoundShot1(){
		print (">");
		SoundManager.play (thunderSound, vol, 0f, false);
	}

	public void OnPointerClick (PointerEventData pointerEventData){
		print ("<");
		if (PlayOnClick) {
			playSoundShot1();
		}
	}
}
