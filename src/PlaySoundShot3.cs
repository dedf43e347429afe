using UnityEngine;

/// <summary>
/// Plays thunderSound once, centred and unlooped, through SoundManager at the given volume, default
/// 1.
/// </summary>
public class PlaySoundShot3 : MonoBehaviour{
	public AudioClip thunderSound;

	public void playSoundShot3(float vol=1){
		SoundManager.play (thunderSound, vol, 0f, false);
	}
}
