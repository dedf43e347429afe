/*
 * Plays audioClips in turn on an AudioSource added to the main camera. Awake waits delay seconds,
 * then each clip schedules the next one after its own length. The first pick is random when
 * randomAtStart is set; after that the index advances and wraps to 0.
 */
using UnityEngine;
using System.Collections;

public class PlayMusic : MonoBehaviour {

	private AudioSource aSou;

	public AudioClip[] audioClips;
	public int musIndex;
	public float delay=6f;
	public bool randomAtStart;

	private float volume = .4f;

	// Use this for initialization
	void Awake(){
		aSou = Camera.main.gameObject.AddComponent<AudioSource>();
		StartCoroutine(waitSome(delay));
	}
	
	private void playMus () {
		playMus (10);
	}

	private void playMus (int ind) {
		// playMus() passes 10 to mean "advance". For example, with 3 clips, musIndex 2 wraps to 0.
		if(ind==10){
			if (musIndex < audioClips.Length - 1) {
				musIndex++;
			} else {
				musIndex = 0;
			}
		}else{
			musIndex = ind;
		}

		if (musIndex < 0) {
			musIndex=0;
		}

		if (aSou.isPlaying) {
			aSou.Stop();
		}

		AudioClip clip = audioClips[musIndex];
		aSou.clip = clip;
		aSou.volume = volume;
		aSou.Play();

		StartCoroutine(waitSome(clip.length));
	}

	IEnumerator waitSome(float tim){

		yield return new WaitForSeconds (tim);

		if (randomAtStart) {
			playMus(Random.Range(0, audioClips.Length));
			randomAtStart=false;
		} else {
			playMus ();
		}
	}
}
